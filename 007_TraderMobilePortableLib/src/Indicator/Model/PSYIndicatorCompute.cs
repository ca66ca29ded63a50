/*
 * Computes, for each bar, the percentage of the last Day close-to-close changes that were strict
 * rises, either from scratch for a range of bars or incrementally on an existing list stored under
 * "PSY". Bar 0 has no earlier close and is given 50. Bars before Day divide by the number of
 * changes that exist so far. A circular bool buffer of length Day plus a running rise count
 * carries the window: AddRecord fills it during warm-up, UpdateRecord evicts the oldest change and
 * writes the newest once the buffer is full, and AddPsy or UpdatePsy turn the count into a
 * percentage. The public overloads validate the quote and hand off to ComputeInternal or
 * UpdateInternal; UpdateInternal mutates and returns the dictionary it was given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PortableTechnicalAnalysis;
using System.Xml.Serialization;

namespace TraderMobilePortableLib.Indicator.Model
{
    /// <summary>
    /// Holds no state between calls; the window buffer is rebuilt inside each ComputeInternal or
    /// UpdateInternal call.
    /// </summary>
    public class PSYIndicatorCompute : Interface.IIndicatorCompute
    {
        public const string KEY_PSY = "PSY";

        /// <summary>
        /// Key of the window length, counted in close-to-close changes; the value is cast to int,
        /// and anything below 1 is rejected.
        /// </summary>
        public const string PARAM_DAY = "Day";

        #region IIndicatorCompute implement

        public string IndicatorName
        {
            get { return KEY_PSY; }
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
        /// Update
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
        /// Treats psyList[k] as the value of bar startIndex + k. It recomputes the last stored
        /// entry from its window, then appends bars up to endIndex. Example with closes
        /// 10,11,10,12,13, Day 2, startIndex 0 and stored 50,100,50,50: bar 3 is rebuilt from the
        /// fall at bar 2 and the rise at bar 3 as 1/2 = 50. Bar 4 then evicts the bar-2 fall, adds
        /// a rise and appends 2/2 = 100.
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
            if (oldValue == null || !oldValue.ContainsKey(PSYIndicatorCompute.KEY_PSY) || oldValue[PSYIndicatorCompute.KEY_PSY] == null ||
                oldValue[PSYIndicatorCompute.KEY_PSY].Count < 1)
            {
                throw new ArgumentException("oldValue");
            }
            IList<double> psyList = oldValue[PSYIndicatorCompute.KEY_PSY];
            int lastPsyIndex = psyList.Count - 1;
            int day = (int)parameters[PSYIndicatorCompute.PARAM_DAY];
            // A full window holds Day changes, which span Day + 1 bars, so the warm-up limit is
            // Day here rather than Day - 1 as for MA.
            int daysBefore = day;
            if (day < 1)
            {
                throw new ArgumentException(string.Format("parameters[Day]({0}) should >= 1. ", day));
            }

            // recentlyRise marks which buffered changes rose, riseIndex is the next slot to write,
            // and riseDays is the number of true slots; AddRecord and UpdateRecord keep these
            // three consistent.
            bool[] recentlyRise = new bool[day];
            int riseIndex = 0;
            int riseDays = 0;
            // Starts at 1, so dayCountBefore - 1 is the number of changes recorded, and the test
            // against daysBefore + 1 below compares that number with Day.
            int dayCountBefore = 1;
            int i = startIndex + psyList.Count - 1;             // i ===> last index to add
            // A stored value at bar 0 is reset to the neutral 50, matching the first bar in
            // ComputeInternal, which has no prior close.
            if (i == 0)
            {
                psyList[lastPsyIndex] = 50.0;
            }
            else
            {
                // The window starts at bar 1 at the earliest because bar 0 has no change. When
                // exactly Day changes are recorded, riseIndex has wrapped to 0, which is the
                // oldest slot.
                for (int j = Math.Max(1, i - day + 1); j <= i; j++)
                {
                    AddRecord(qb, day, j, recentlyRise, ref riseIndex, ref riseDays);
                    dayCountBefore++;
                }
                UpdatePsy(psyList, lastPsyIndex, dayCountBefore - 1, riseDays);
            }
            i++;

            // compute results when endIndex is near search to (except the previous existing results)
            if (qb.Close.Count - startIndex > psyList.Count)
            {
                for (; dayCountBefore < daysBefore + 1 && i <= endIndex; i++)
                {
                    // Warm-up while fewer than Day changes are buffered: each change is added
                    // without eviction and divided by the number of changes so far.
                    AddRecord(qb, day, i, recentlyRise, ref riseIndex, ref riseDays);
                    dayCountBefore++;
                    AddPsy(psyList, dayCountBefore - 1, riseDays);
                }

                for (; i <= endIndex; i++)
                {
                    // Buffer is full: each step evicts the oldest change, records bar i and
                    // divides by Day.
                    UpdateRecord(qb, day, i, recentlyRise, ref riseIndex, ref riseDays);
                    AddPsy(psyList, day, riseDays);
                }
            }

            return oldValue;
        }

        /// <summary>
        /// Compute PSY indicator 
        /// </summary>
        /// <param name="qb">Quote basic</param>
        /// <param name="parameters">Parameters</param>
        /// <returns>Special KLine for PSY indicator</returns>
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
        /// Compute PSY indicator 
        /// </summary>
        /// <param name="qb">Quote basic</param>
        /// <param name="parameters">Parameters</param>
        /// <returns>Special KLine for PSY indicator</returns>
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
        /// Example with closes 10,11,10,12,13, Day 2 and the full range. Bar 0 gives 50, bar 1
        /// (rise) gives 1/1 = 100, and bar 2 (fall) gives 1/2 = 50. Bar 3 evicts the bar-1 rise and
        /// adds a rise for 1/2 = 50. Bar 4 evicts the fall and adds a rise for 2/2 = 100.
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
            IList<double> psyList = new List<double>();

            int day = (int)parameters[PSYIndicatorCompute.PARAM_DAY];
            int daysBefore = day;
            int i = startIndex;
            if (day < 1)
            {
                throw new ArgumentException(string.Format("parameters[Day]({0}) should >= 1. ", day));
            }

            bool[] recentlyRise = new bool[day];
            int riseIndex = 0;
            int riseDays = 0;

            // count results using the previous existings results
            if (startIndex <= daysBefore)
            {
                // Counts the changes recorded so far; at output bar i it equals i, the number of
                // changes from bar 1 to bar i.
                int dayCountBefore = 0;
                if (startIndex == 0)
                {
                    psyList.Add(50.0);
                    i++;
                }
                else
                {
                    // Changes before startIndex are recorded but produce no output, so the first
                    // output still covers every change from bar 1.
                    i = 1;
                    for (; i < startIndex; i++)
                    {
                        AddRecord(qb, day, i, recentlyRise, ref riseIndex, ref riseDays);
                        dayCountBefore++;
                    }
                }
                for (; i <= daysBefore && i <= endIndex; i++)
                {
                    // Runs up to bar Day; finishing there leaves Day changes buffered and
                    // riseIndex wrapped back to 0.
                    dayCountBefore++;
                    AddRecord(qb, day, i, recentlyRise, ref riseIndex, ref riseDays);
                    AddPsy(psyList, dayCountBefore, riseDays);
                }
            }
            else
            {
                // Here startIndex > Day, so the window's first bar is at least 2 and its previous
                // close exists; the Day changes fill the buffer and wrap riseIndex to 0.
                for (i = startIndex - day + 1; i <= startIndex; i++)
                {
                    AddRecord(qb, day, i, recentlyRise, ref riseIndex, ref riseDays);
                }
                AddPsy(psyList, day, riseDays);
            }

            // compute results when endIndex is near search to (except the previous existing results)
            for (; i <= endIndex; i++)
            {
                // Each step is entered with a full buffer and riseIndex on the oldest slot, so the
                // divisor stays Day.
                UpdateRecord(qb, day, i, recentlyRise, ref riseIndex, ref riseDays);
                AddPsy(psyList, day, riseDays);
            }

            resultDict.Add(PSYIndicatorCompute.KEY_PSY, psyList);
            return resultDict;
        }

        #endregion

        /// <summary>
        /// Overwrites the slot at riseIndex, which holds the oldest change once the buffer is full;
        /// a rise stored there is taken off riseDays before the new change is written. A close
        /// equal to the previous one counts as not rising.
        /// </summary>
        private static void UpdateRecord(IQuoteBasic qb, int paramDay, int currentIndex, bool[] recentlyRise, ref int riseIndex, ref int riseDays)
        {
            if (recentlyRise[riseIndex])
            {
                riseDays -= 1;
            }

            if (qb.Close[currentIndex] - qb.Close[currentIndex - 1] > 0)
            {
                riseDays += 1;
                recentlyRise[riseIndex] = true;
            }
            else
            {
                recentlyRise[riseIndex] = false;
            }
            riseIndex = (riseIndex + 1) % paramDay;
        }

        /// <summary>
        /// paramDay is the divisor, which is the number of changes in the window and not always
        /// Day; 1 rise out of 2 changes gives 50.
        /// </summary>
        private static void AddPsy(IList<double> psyList, int paramDay, int riseDays)
        {
            var psy = riseDays / (double)paramDay * 100;
            psyList.Add(psy);
        }

        /// <summary>
        /// Same formula as AddPsy, but it overwrites psyList[index] instead of appending.
        /// </summary>
        private static void UpdatePsy(IList<double> psyList, int index, int paramDay, int riseDays)
        {
            var psy = riseDays / (double)paramDay * 100;
            psyList[index] = psy;
        }

        /// <summary>
        /// Writes without evicting, so it is only correct while fewer than paramDay changes are
        /// stored; after that, riseDays would keep counting a rise whose slot has been overwritten.
        /// </summary>
        private static void AddRecord(IQuoteBasic qb, int paramDay, int currentIndex, bool[] recentlyRise, ref int riseIndex, ref int riseDays)
        {
            if (qb.Close[currentIndex] - qb.Close[currentIndex - 1] > 0)
            {
                riseDays += 1;
                recentlyRise[riseIndex] = true;
            }
            else
            {
                recentlyRise[riseIndex] = false;
            }
            riseIndex = (riseIndex + 1) % paramDay;
        }
    }
}
