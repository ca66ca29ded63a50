namespace TraderMobilePortableLib.Indicator.DataType
{
    /// <summary>
    /// Names shared by the parameter store, the computes and the saved parameter file; stored
    /// values use these exact strings, so changing one orphans saved settings.
    /// </summary>
    public static class IndicatorConstants
    {

        /// <summary>
        /// 叠加指标参数文件名
        /// </summary>
        public const string INDICATOR_ARGS_FILENAME = "indicator_args.json";
        /// <summary>
        /// 指标名MACD
        /// </summary>
        public const string MACD = "MACD";
        /// <summary>
        /// 指标名RSI
        /// </summary>
        public const string RSI = "RSI";
        /// <summary>
        /// 指标名EMA
        /// </summary>
        public const string EMA = "EMA";
        /// <summary>
        /// 指标名BOLL
        /// </summary>
		public const string BOLL = "BOLL";
        /// <summary>
        /// 指标名BIAS
        /// </summary>
        public const string BIAS = "BIAS";
        /// <summary>
        /// 指标名 MA
        /// </summary>
        public const string MA = "MA";
        /// <summary>
        /// 指标名KDJ
        /// </summary>
        public const string KDJ = "KDJ";
        /// <summary>
        /// 指标名PSY
        /// </summary>
		public const string PSY = "PSY";
        /// <summary>
        /// 参数名字
        /// </summary>
        public const string ARG_DAY1 = "Day1";
        /// <summary>
        /// 参数名字
        /// </summary>
        public const string ARG_DAY2 = "Day2";
        /// <summary>
        /// 参数名字
        /// </summary>
        public const string ARG_DAY3 = "Day3";
        /// <summary>
        /// 参数名字
        /// </summary>
        public const string ARG_K = "K";
        /// <summary>
        /// 参数名字
        /// </summary>
        public const string ARG_LONG = "Long";
        /// <summary>
        /// 参数名字
        /// </summary>
        public const string ARG_SHORT = "Short";
        /// <summary>
        /// 参数名字
        /// </summary>
        public const string ARG_M = "M";
    }
}
