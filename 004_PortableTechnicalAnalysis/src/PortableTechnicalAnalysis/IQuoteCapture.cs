using System.Collections.Generic;

namespace PortableTechnicalAnalysis
{
    /// <summary>
    /// 实时报价的采集缓冲。
    /// Time and Price are parallel lists of the ticks of one symbol, oldest first.
    /// </summary>
    public interface IQuoteCapture
    {
        string Symbol { get; }
        int Count { get; }
        List<long> Time { get; }
        List<double> Price { get; }

        void Add(long time, double price);
        /// <summary>
        /// The end index is inclusive.
        /// </summary>
        void Clear(int sindex, int eindex);
    }
}
