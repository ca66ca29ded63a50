namespace PortableTechnicalAnalysis
{
    /// <summary>
    /// Delegate types shared by the data download code.
    /// </summary>
    public class EventHandlers
    {
        /// <summary>
        /// 下载即时数据的事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="parameter"></param>
        public delegate void DynamicEventHandler(object sender, object parameter);

        /// <summary>
        /// 下载历史数据的事件。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="symbol"></param>
        /// <param name="time"></param>
        /// <param name="open"></param>
        /// <param name="close"></param>
        /// <param name="high"></param>
        /// <param name="low"></param>
        /// <param name="volume"></param>
        public delegate void QuoteBasicDataAddedEventHandler(object sender, string symbol, long time, double open, double close, double high, double low, double volume);
        /// <summary>
        /// Single-price counterpart of QuoteBasicDataAddedEventHandler.
        /// </summary>
        public delegate void BasicQuoteDataAddedEventHandler(object sender, string symbol, long time, double price);
    }
}
