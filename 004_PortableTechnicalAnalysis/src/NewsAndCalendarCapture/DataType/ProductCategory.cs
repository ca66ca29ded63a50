namespace NewsAndCalendarCapture.DataType
{
    /// <summary>
    /// Unknown is first, so default(ProductCategory) is Unknown.
    /// </summary>
    public enum ProductCategory
    {
        Unknown,
        FOREX, //外汇
        GOLD, //黄金
        STOCK, //股票
        COMMODITY, //商品 
        BOND, //债券
        OIL, //原油
        ALL,
    }


}
