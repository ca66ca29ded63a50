/*
 * Computes a simple moving average of closing prices over a window of Day bars, either from
 * scratch for a range of bars or incrementally on top of a previously computed list. Each public
 * Compute and Update overload checks the quote and its Close list, then hands off to
 * ComputeInternal or UpdateInternal. The overloads without a range use the whole Close list.
 * Results sit in a dictionary under the key "MA", one value per bar from startIndex on. A bar
 * whose index is below Day - 1 is averaged over bars 0 to its own index, since a full window does
 * not exist yet. ComputeInternal builds a new list, while UpdateInternal recomputes the last
 * stored value, appends later bars in place and returns the same dictionary it received.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PortableTechnicalAnalysis;
using System.Xml.Serialization;

namespace TraderMobilePortableLib.Indicator.Model
{
    /// <summary>
    /// Holds no state between calls: every call takes all its inputs as arguments, so one instance
    /// can serve any number of series and parameter sets.
    /// </summary>
    public class MAIndicatorCompute : Interface.IIndicatorCompute
    {
        /// <summary>
        /// Key of the single result list, both in the returned dictionary and in the oldValue
        /// dictionary that Update expects.
        /// </summary>
        public const string KEY_MA = "MA";

        /// <summary>
        /// Key of the window length in the parameters dictionary; the value is cast to int, so 5.9
        /// gives a 5-bar window, and anything below 1 is rejected.
        /// </summary>
        public const string PARAM_DAY = "Day";
        #region IIndicatorCompute implement

        public string IndicatorName
        {
            get { return KEY_MA; }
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
        /// Treats maList[k] as the MA of bar startIndex + k, so the last stored entry belongs to
        /// bar startIndex + Count - 1. That entry is recomputed from its window, which picks up any
        /// change to that bar's close, and later bars are appended up to endIndex. Example with
        /// closes 2,4,6,8,10, Day 2, startIndex 0 and stored 2,3,5,7: bar 3 becomes (6+8)/2 = 7,
        /// then bar 4 slides to (8+10)/2 = 9 and is appended.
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
            // An absent or empty list is rejected because there is no last entry to anchor the
            // update; Compute produces the first list.
            if (oldValue == null || !oldValue.ContainsKey(MAIndicatorCompute.KEY_MA) || oldValue[MAIndicatorCompute.KEY_MA] == null ||
                oldValue[MAIndicatorCompute.KEY_MA].Count < 1)
            {
                throw new ArgumentException("oldValue");
            }
            IList<double> maList = oldValue[MAIndicatorCompute.KEY_MA];
            int lastMaIndex = maList.Count - 1;
            int day = (int)parameters[MAIndicatorCompute.PARAM_DAY];
            int daysBefore = day - 1;
            var sum = 0.0;
            if (day < 1)
            {
                throw new ArgumentException(string.Format("parameters[Day]({0}) should >= 1. ", day));
            }

            // Ends as the number of bars actually summed, which is fewer than Day when the window
            // is clipped at bar 0; the warm-up loop below keeps growing it until it reaches Day.
            int dayCountBefore = 0;
            int i = startIndex + maList.Count - 1;             // i ===> last index to add
            for (int j = Math.Max(0, i - day + 1); j <= i; j++)
            {
                sum += qb.Close[j];
                dayCountBefore++;
            }
            // Overwrites rather than appends: the stored value for bar i is replaced by the
            // freshly summed average.
            maList[lastMaIndex] = sum / dayCountBefore;
            i++;

            // compute MA when endIndex is near search to (except the previous existing results)
            if (qb.Close.Count - startIndex > maList.Count)
            {
                // Warm-up, reached only when the stored list ends before bar Day - 1: each new bar
                // is added without dropping one and averaged over all bars summed so far.
                for (; dayCountBefore < daysBefore + 1 && i <= endIndex; i++)
                {
                    sum += qb.Close[i];
                    dayCountBefore++;
                    maList.Add((double)(sum / dayCountBefore));
                }

                // Full-window step: drop the bar leaving the window (i - Day) and add bar i. i -
                // Day is never negative here, because the warm-up loop only stops with Day bars
                // summed or with i past endIndex.
                for (; i <= endIndex; i++)
                {
                    sum -= qb.Close[i - day];
                    sum += qb.Close[i];
                    maList.Add((double)(sum / day));
                }
            }

            return oldValue;
        }

        /// <summary>
        /// Compute MA indicator 
        /// </summary>
        /// <param name="qb">Quote basic</param>
        /// <param name="parameters">Parameters</param>
        /// <returns>Special KLine for MA indicator</returns>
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
        /// Compute MA indicator 
        /// </summary>
        /// <param name="qb">Quote basic</param>
        /// <param name="parameters">Parameters</param>
        /// <returns>Special KLine for MA indicator</returns>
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
        /// Returns one MA per bar from startIndex to endIndex inclusive. Example with closes
        /// 2,4,6,8, Day 2 and the full range: bar 0 gives 2/1 = 2, bar 1 gives (2+4)/2 = 3, then
        /// the window slides to (4+6)/2 = 5 and (6+8)/2 = 7.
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
            IList<double> maResults = new List<double>();

            var sum = 0.0;
            int i = startIndex;
            int day = (int)parameters[MAIndicatorCompute.PARAM_DAY];
            int daysBefore = day - 1;
            if (day < 1)
            {
                throw new ArgumentException(string.Format("parameters[Day]({0}) should >= 1. ", day));
            }

            // count MA results using the previous existings results
            if (startIndex <= daysBefore)
            {
                // Start lies within the first Day bars: bars before startIndex are summed but
                // produce no output, so each output at bar i is the average of bars 0 to i.
                for (i = 0; i < startIndex; i++)
                    sum += qb.Close[i];

                for (i = startIndex; i <= daysBefore && i <= endIndex; i++)
                {
                    sum += qb.Close[i];
                    maResults.Add((double)sum / (i + 1));
                }
            }
            else
            {
                // Start is past the warm-up: the Day bars ending at startIndex give the first
                // value, and i is left at startIndex + 1 for the sliding loop.
                for (i = startIndex - day + 1; i <= startIndex; i++)
                {
                    sum += qb.Close[i];
                }
                maResults.Add((double)sum / day);
            }

            // compute MA when endIndex is near search to (except the previous existing results)
            for (; i <= endIndex; i++)
            {
                // Reached only with i >= Day, so bar i - Day exists and is the one leaving the
                // window.
                sum -= qb.Close[i - day];
                sum += qb.Close[i];
                maResults.Add((double)sum / day);
            }

            resultDict.Add(MAIndicatorCompute.KEY_MA, maResults);
            return resultDict;
        }

        #endregion
    }
}
