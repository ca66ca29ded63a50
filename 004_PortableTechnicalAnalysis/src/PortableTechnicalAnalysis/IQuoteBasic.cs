/*
 * Contract for a price bar series stored by column as separate lists of times, opens, closes,
 * lows, highs and volumes. Its members append, insert, extract and clear data by time or index
 * range, read and append streams, and raise events when data is added or changed.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace PortableTechnicalAnalysis
{
    public interface IQuoteBasic
    {
        int Count { get; }
        string Symbol { get; }
        int Interval { get; }
        long FirstTime { get; }
        long LastTime { get; }
        string QuoteID { get; }

        List<long> Time { get; }
        List<double> Open { get; }
        List<double> Close { get; }
        List<double> Low { get; }
        List<double> High { get; }
        List<double> Volume { get; }

        void Clear();
        void Clear(long stime, long etime);
        void Clear(int sindex, int eindex);

        /// <summary>
        /// The two overloads accept a captured feed or another series; subInterval, gap filling and
        /// event triggering are optional.
        /// </summary>
        int Append(IQuoteCapture q, int subInterval = -1, bool isFillGap = false, bool isTriggerDataUpdated = false);
        int Append(IQuoteBasic q, int subInterval = -1, bool isFillGap = false, bool isTriggerDataUpdated = false);
        /// <summary>
        /// Takes one value for each column list, so a single call adds one bar.
        /// </summary>
        void Add(long t, double o, double h, double l, double c, double v, bool isTriggerDataAdded = false);
        event EventHandlers.QuoteBasicDataAddedEventHandler QuoteBasicDataAdded;
        event Action<IQuoteBasic, int> DataChanged;

        int FindIndexForGivenTime(long time, bool isReturnJustSmallerElement = false);
        int FindIndexWhereTimeLocated(long time);
        IQuoteBasic Extract(long stime, long etime);
        IQuoteBasic Extract(int sindex, int eindex);
        bool Insert(IQuoteBasic q);

        void AppendStream(Stream stream);
        void LoadStream(Stream stream);

        void SetSymbol(string symbol);
    }
}
