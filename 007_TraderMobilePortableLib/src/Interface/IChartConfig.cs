namespace TraderMobilePortableLib.Interface
{
    /// <summary>
    /// 绘图参数
    /// </summary>
    public interface IChartConfig
    {
        /// <summary>
        /// 起始弹幕数
        /// </summary>
        int InitNumbersOnScreen { get; }
        /// <summary>
        /// 最小弹幕数
        /// </summary>
        int MinNumbersOnScreen { get; }
        /// <summary>
        /// 额外弹幕数
        /// </summary>
        int ExtraNumbers { get; }
        /// <summary>
        /// 需要的数据长度
        /// </summary>
        int NeededNumbers { get; }
        /// <summary>
        /// 最小数据长度
        /// </summary>
        int MinNumbersInChart { get; }
        /// <summary>
        /// 最大数据长度
        /// </summary>
        int MaxNumbersInChart { get; }

    }
}
