namespace NewsAndCalendarCapture.DataType
{
    /// <summary>
    /// Unknown is first, so default(AreaCategory) is Unknown.
    /// </summary>
    public enum AreaCategory
    {
        Unknown,
        USA, //美国
        CHINA, //中国
        EUROPE, //欧洲
        ASIA, //亚洲
        AMERICA, //美洲
        OTHERAREA, //其他地区
        ALL, //所有
    }
}
