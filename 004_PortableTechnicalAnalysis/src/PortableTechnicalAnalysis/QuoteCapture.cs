/*
 * Collects the ticks of one symbol in two parallel lists, Time and Price, which Add grows together
 * and Clear shrinks together, so one index names the same tick in both.
 */
using System;
using System.Collections.Generic;

namespace PortableTechnicalAnalysis
{
    /// <summary>
    /// 实时报价采集。QuoteBasic.Append folds its ticks into bars.
    /// </summary>
    public class QuoteCapture : IQuoteCapture
    {
        public QuoteCapture(string symbol)
        {
            Symbol = symbol;
        }

        public string Symbol { get; private set; }
        public int Count { get { return Time.Count; } }
        public List<long> Time { get; } = new List<long>();
        public List<double> Price { get; } = new List<double>();

        public void Add(long time, double price)
        {
            Time.Add(time);
            Price.Add(price);
        }

        public void Clear(int sindex, int eindex)
        {
            // An eindex past the end is cut to the last tick, so with Count 5, Clear(2, 9) removes
            // ticks 2 to 4. A negative sindex clears nothing, where QuoteBasic.Clear raises it to
            // 0.
            eindex = Math.Min(eindex, Count - 1);
            if (sindex < 0 || eindex < sindex) return;
            Time.RemoveRange(sindex, eindex - sindex + 1);
            Price.RemoveRange(sindex, eindex - sindex + 1);
        }
    }
}
