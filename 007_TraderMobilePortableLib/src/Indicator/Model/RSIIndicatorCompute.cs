/*
 * Computes for each bar the ratio 100 * rises / (rises + falls), where rises and falls are the
 * summed sizes of the positive and negative close-to-close changes over the last Day changes.
 * Plain sums are used rather than smoothed averages. Bar 0 gets 50, a window with no movement gets
 * 50, and a window with only rises gets 100. Two parallel circular double buffers hold each
 * change's rise part and fall part. AddRecord fills them during warm-up, and UpdateRecord, once
 * they are full, subtracts the slot at readIndex and writes at writeIndex, keeping running sums
 * that AddRsi or UpdateRsi turn into the value. ComputeInternal builds a new list under "RSI",
 * while UpdateInternal recomputes the last stored value, appends in place and returns the
 * dictionary it received.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PortableTechnicalAnalysis;
using System.Xml.Serialization;

namespace TraderMobilePortableLib.Indicator.Model
{
    /// <summary>
    /// Holds no state between calls; the buffers and sums are local to each ComputeInternal or
    /// UpdateInternal call.
    /// </summary>
    public class RSIIndicatorCompute : Interface.IIndicatorCompute
    {
        public const string KEY_RSI = "RSI";

        /// <summary>
        /// Key of the window length, counted in close-to-close changes; the value is cast to int,
        /// and anything below 1 is rejected.
        /// </summary>
        public const string PARAM_DAY = "Day";

        #region IIndicatorCompute implement

        public string IndicatorName
        {
            get { return KEY_RSI; }
        }

        /// <summary>
        ///     Update
        /// </summary>
        /// <param name="qb">Quote basic</param>
        /// <param name="startIndex">Start index</param>
        /// <param name="endIndex">End index</param>
        /// <param name="parameters">Parameters</param>
        /// <param name="oldValue">Old value</param>
        /// <returns>Updated value</returns>
        public IDictionary<string, IList<double>> Update(IQuoteBasic qb, int startIndex, int endIndex,
            IDictionary<string, double> parameters, IDictionary<string, IList<double>> oldValue)
        {
            if (qb == null)
            {
                throw new ArgumentNullException("qb");
            }
            if (qb.Close == null)
            {
                throw new ArgumentException("qb.Close == null");
            }

            return UpdateInternal(qb, startIndex, endIndex, parameters, oldValue);
        }

        /// <summary>
        ///     Update
        /// </summary>
        /// <param name="qb">Quote basic</param>
        /// <param name="parameters">Parameters</param>
        /// <param name="oldValue">Old value</param>
        /// <returns>Updated value</returns>
        public IDictionary<string, IList<double>> Update(IQuoteBasic qb, IDictionary<string, double> parameters,
            IDictionary<string, IList<double>> oldValue)
        {
            if (qb == null)
            {
                throw new ArgumentNullException("qb");
            }
            if (qb.Close == null)
            {
                throw new ArgumentException("qb.Close == null");
            }

            return UpdateInternal(qb, 0, qb.Close.Count - 1, parameters, oldValue);
        }

        /// <summary>
        /// Treats rsiList[k] as the value of bar startIndex + k. Example with closes
        /// 10,12,11,14,13, Day 2, startIndex 0 and stored 50,100,66.67,75: bar 3 is rebuilt from
        /// changes -1 and +3 as 100*3/(3+1) = 75. Bar 4 then drops the -1, adds its own -1 and
        /// appends 75 again.
        /// </summary>
        private IDictionary<string, IList<double>> UpdateInternal(IQuoteBasic qb, int startIndex, int endIndex,
            IDictionary<string, double> parameters, IDictionary<string, IList<double>> oldValue)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }
            if (startIndex > endIndex || startIndex < 0 || endIndex >= qb.Close.Count)
            {
                throw new ArgumentException(string.Format("startIndex: {0}, endIndex: {1}, list.Count: {2}", startIndex,
                    endIndex, qb.Close.Count));
            }
            if (oldValue == null || !oldValue.ContainsKey(RSIIndicatorCompute.KEY_RSI) || oldValue[RSIIndicatorCompute.KEY_RSI] == null ||
                oldValue[RSIIndicatorCompute.KEY_RSI].Count < 1)
            {
                throw new ArgumentException("oldValue");
            }
            IList<double> rsiList = oldValue[RSIIndicatorCompute.KEY_RSI];
            int lastRsiIndex = rsiList.Count - 1;
            int day = (int)parameters[RSIIndicatorCompute.PARAM_DAY];
            // A full window holds Day changes spanning Day + 1 bars, so the warm-up runs up to
            // Day, not Day - 1.
            int daysBefore = day;
            if (day < 1)
            {
                throw new ArgumentException(string.Format("parameters[Day]({0}) should >= 1. ", day));
            }

            // Running totals of the magnitudes in recentlyRise and recentlyFall; every change adds
            // to at most one of them.
            double sumRise = 0.0;
            double sumFall = 0.0;
            double[] recentlyRise = new double[day];
            double[] recentlyFall = new double[day];
            // Stays 0 through the warm-up; writeIndex wraps to 0 once Day changes are written, so
            // the two indices point at the same slot when sliding begins.
            int readIndex = 0;
            int writeIndex = 0;
            // Scratch values passed by ref; for finite sums every AddRsi or UpdateRsi call assigns
            // rsi in one of its branches, so this starting value does not reach the list.
            double rsi = 50.0;
            double rs = 0.0;
            // Starts at 1, so dayCountBefore - 1 is the number of changes recorded, and the loop
            // test against daysBefore + 1 compares that number with Day.
            int dayCountBefore = 1;
            int i = startIndex + rsiList.Count - 1;             // i ===> last index to add
            // A stored value at bar 0 is reset to 50, since bar 0 has no prior close to form a
            // change.
            if (i == 0)
            {
                rsiList[lastRsiIndex] = 50.0;
            }
            else
            {
                // The window starts at bar 1 at the earliest because bar 0 has no change; the
                // recomputed value then overwrites the last stored entry.
                for (int j = Math.Max(1, i - day + 1); j <= i; j++)
                {
                    AddRecord(qb, j, ref sumRise, ref sumFall, recentlyRise, recentlyFall, ref writeIndex, day);
                    dayCountBefore++;
                }
                UpdateRsi(rsiList, lastRsiIndex, sumRise, sumFall, ref rsi, ref rs);
            }
            i++;

            // compute results when endIndex is near search to (except the previous existing results)
            for (; dayCountBefore < daysBefore + 1 && i <= endIndex; i++)
            {
                // Warm-up while fewer than Day changes are buffered: the sums only grow, and no
                // count is needed because the ratio cancels it.
                AddRecord(qb, i, ref sumRise, ref sumFall, recentlyRise, recentlyFall, ref writeIndex, day);
                dayCountBefore++;
                AddRsi(rsiList, sumRise, sumFall, ref rsi, ref rs);
            }

            for (; i <= endIndex; i++)
            {
                // Buffer is full: the change at readIndex is dropped from the sums, bar i's change
                // is stored at writeIndex, and both indices advance together.
                UpdateRecord(qb, i, ref sumRise, ref sumFall, recentlyRise, recentlyFall, ref readIndex, ref writeIndex, day);
                AddRsi(rsiList, sumRise, sumFall, ref rsi, ref rs);
            }

            return oldValue;
        }

        /// <summary>
        /// Compute RSI indicator 
        /// </summary>
        /// <param name="qb">Quote basic</param>
        /// <param name="parameters">Parameters</param>
        /// <returns>Special KLine for RSI indicator</returns>
        public IDictionary<string, IList<double>> Compute(IQuoteBasic qb, int startIndex, int endIndex,
            IDictionary<string, double> parameters)
        {
            if (qb == null)
            {
                throw new ArgumentNullException("qb");
            }
            if (qb.Close == null)
            {
                throw new ArgumentException("qb.Close == null");
            }

            return ComputeInternal(qb, startIndex, endIndex, parameters);
        }

        /// <summary>
        /// Compute RSI indicator 
        /// </summary>
        /// <param name="qb">Quote basic</param>
        /// <param name="parameters">Parameters</param>
        /// <returns>Special KLine for RSI indicator</returns>
        public IDictionary<string, IList<double>> Compute(IQuoteBasic qb, IDictionary<string, double> parameters)
        {
            if (qb == null)
            {
                throw new ArgumentNullException("qb");
            }
            if (qb.Close == null)
            {
                throw new ArgumentException("qb.Close == null");
            }

            return ComputeInternal(qb, 0, qb.Close.Count - 1, parameters);
        }

        /// <summary>
        /// Example with closes 10,12,11,14, Day 2 and the full range: bar 0 gives 50, bar 1 (+2)
        /// gives 100, bar 2 (-1) gives 100*2/3 = 66.67, and bar 3 drops the +2 and adds +3 for
        /// 100*3/4 = 75.
        /// </summary>
        private IDictionary<string, IList<double>> ComputeInternal(IQuoteBasic qb, int startIndex, int endIndex,
            IDictionary<string, double> parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters");
            }
            if (startIndex > endIndex || startIndex < 0 || endIndex >= qb.Close.Count)
            {
                throw new ArgumentException(string.Format("startIndex: {0}, endIndex: {1}, list.Count: {2}", startIndex,
                    endIndex, qb.Close.Count));
            }
            Dictionary<string, IList<double>> resultDict = new Dictionary<string, IList<double>>();
            IList<double> rsiList = new List<double>();

            int day = (int)parameters[RSIIndicatorCompute.PARAM_DAY];
            int daysBefore = day;
            int i = startIndex;
            if (day < 1)
            {
                throw new ArgumentException(string.Format("parameters[Day]({0}) should >= 1. ", day));
            }

            double sumRise = 0.0;
            double sumFall = 0.0;
            double[] recentlyRise = new double[day];
            double[] recentlyFall = new double[day];
            int readIndex = 0;
            int writeIndex = 0;
            double rsi = 50.0;
            double rs = 0.0;

            // count results using the previous existings results
            if (startIndex <= daysBefore)
            {
                if (startIndex == 0)
                {
                    // Bar 0 has no earlier close, so it gets 50, and recording starts at bar 1.
                    rsiList.Add(50.0);
                    i++;
                }
                else
                {
                    // Changes from bar 1 to startIndex - 1 are recorded without output, so the
                    // first output already counts every change from bar 1.
                    for (i = 1; i < startIndex; i++)
                    {
                        AddRecord(qb, i, ref sumRise, ref sumFall, recentlyRise, recentlyFall, ref writeIndex, day);
                    }
                }
                for (; i <= daysBefore && i <= endIndex; i++)
                {
                    // Outputs bars up to Day while the buffers fill; ending at bar Day leaves Day
                    // changes stored and writeIndex wrapped to 0, equal to readIndex.
                    AddRecord(qb, i, ref sumRise, ref sumFall, recentlyRise, recentlyFall, ref writeIndex, day);
                    AddRsi(rsiList, sumRise, sumFall, ref rsi, ref rs);
                }
            }
            else
            {
                // Here startIndex > Day, so the first recorded change is at bar 2 or later;
                // exactly Day records fill the buffers and wrap writeIndex to 0.
                for (i = startIndex - day + 1; i <= startIndex; i++)
                {
                    AddRecord(qb, i, ref sumRise, ref sumFall, recentlyRise, recentlyFall, ref writeIndex, day);
                }
                AddRsi(rsiList, sumRise, sumFall, ref rsi, ref rs);
            }

            // compute results when endIndex is near search to (except the previous existing results)
            for (; i <= endIndex; i++)
            {
                // Each step is entered with full buffers and readIndex equal to writeIndex, so the
                // sums always cover exactly Day changes.
                UpdateRecord(qb, i, ref sumRise, ref sumFall, recentlyRise, recentlyFall, ref readIndex, ref writeIndex, day);
                AddRsi(rsiList, sumRise, sumFall, ref rsi, ref rs);
            }

            resultDict.Add(RSIIndicatorCompute.KEY_RSI, rsiList);
            return resultDict;
        }

        #endregion

        /// <summary>
        /// rs = rise / fall, then 100 * rs / (1 + rs), which equals 100 * rise / (rise + fall);
        /// with rise 2 and fall 1 that gives 66.67. A zero fall would divide by zero, so no
        /// movement maps to 50 and rises only map to 100.
        /// </summary>
        private static void AddRsi(IList<double> rsiList, double rise, double fall, ref double rsi, ref double rs)
        {
            if (fall != 0)
            {
                rs = rise / fall;
                rsi = 100.0 * rs / (1 + rs);
            }
            else if (fall == 0 && rise == 0)
            {
                rsi = 50.0;
            }
            else if (fall == 0 && rise != 0)
            {
                rsi = 100.0;
            }
            rsiList.Add(rsi);
        }

        /// <summary>
        /// Same mapping as AddRsi, but it overwrites rsiList[index] instead of appending.
        /// </summary>
        private static void UpdateRsi(IList<double> rsiList, int index, double rise, double fall, ref double rsi, ref double rs)
        {
            if (fall != 0)
            {
                rs = rise / fall;
                rsi = 100.0 * rs / (1 + rs);
            }
            else if (fall == 0 && rise == 0)
            {
                rsi = 50.0;
            }
            else if (fall == 0 && rise != 0)
            {
                rsi = 100.0;
            }
            rsiList[index] = rsi;
        }

        /// <summary>
        /// Splits the change at currentIndex into a rise part and a fall part, at least one of them
        /// zero, and stores both so they can be subtracted later. It does not evict, so it is only
        /// correct while fewer than day changes are buffered. currentIndex must be at least 1.
        /// </summary>
        private static void AddRecord(IQuoteBasic qb, int currentIndex, ref double rise, ref double fall, double[] recentlyRise, double[] recentlyFall, ref int writeIndex, int day)
        {
            double diff = qb.Close[currentIndex] - qb.Close[currentIndex - 1];
            if (diff > 0)
            {
                rise += diff;
                recentlyRise[writeIndex] = diff;
                recentlyFall[writeIndex] = 0;
            }
            else if (diff < 0)
            {
                fall += -diff;
                recentlyRise[writeIndex] = 0;
                recentlyFall[writeIndex] = -diff;
            }
            else
            {
                recentlyFall[writeIndex] = 0;
                recentlyRise[writeIndex] = 0;
            }
            writeIndex = (writeIndex + 1) % day;
        }

        private static void UpdateRecord(IQuoteBasic qb, int currentIndex, ref double rise, ref double fall, double[] recentlyRise, double[] recentlyFall, ref int readIndex, ref int writeIndex, int day)
        {
            // Removes the outgoing change from the sums before its slot is overwritten; this
            // relies on readIndex and writeIndex pointing at the same slot, which every caller
            // sets up.
            rise -= recentlyRise[readIndex];
            fall -= recentlyFall[readIndex];
            double diff = qb.Close[currentIndex] - qb.Close[currentIndex - 1];
            if (diff > 0)
            {
                rise += diff;
                recentlyRise[writeIndex] = diff;
                recentlyFall[writeIndex] = 0;
            }
            else if (diff < 0)
            {
                fall += -diff;
                recentlyRise[writeIndex] = 0;
                recentlyFall[writeIndex] = -diff;
            }
            else
            {
                recentlyFall[writeIndex] = 0;
                recentlyRise[writeIndex] = 0;
            }
            writeIndex = (writeIndex + 1) % day;
            readIndex = (readIndex + 1) % day;
        }
    }
}
