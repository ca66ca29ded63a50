/*
 * Computes the K, D and J series of KDJ over a range of bars. Compute starts with empty lists and
 * fills them from startIndex. Update takes the lists of an earlier run, drops their last value,
 * and recomputes from that bar through endIndex, with K and D carried on from the value before it.
 * Both paths check the quote lists, the range and the parameters before the private Append does
 * the work. Position i of each output list holds the value for bar startIndex + i.
 */
using System;
using System.Collections.Generic;
using PortableTechnicalAnalysis;
using TraderMobilePortableLib.Indicator.DataType;

namespace TraderMobilePortableLib.Indicator.Model
{
    /// <summary>
    /// RSV = (C - LLV(L, N)) / (HHV(H, N) - LLV(L, N)) * 100,
    /// K = ((M1 - 1) * K' + RSV) / M1, D = ((M2 - 1) * D' + K) / M2, J = 3K - 2D.
    /// K' and D' start at 50 before the first bar of the range.
    /// </summary>
    public partial class KDJIndicatorCompute
    {
        /// <summary>
        /// N is the length of the high/low window; M1 and M2 are the smoothing weights of K and D.
        /// </summary>
        public const String PARAM_N = IndicatorConstants.ARG_DAY1;
        public const String PARAM_M1 = IndicatorConstants.ARG_DAY2;
        public const String PARAM_M2 = IndicatorConstants.ARG_DAY3;

        /// <summary>
        /// startIndex must be the start the oldValue lists were computed from, because their
        /// positions are read as offsets from it.
        /// </summary>
        public IDictionary<string, IList<double>> Update(IQuoteBasic qb, int startIndex, int endIndex,
            IDictionary<string, double> parameters, IDictionary<string, IList<double>> oldValue)
        {
            CheckQuoteBasic(qb);
            return UpdateInternal(qb, startIndex, endIndex, parameters, oldValue);
        }

        public IDictionary<string, IList<double>> Update(IQuoteBasic qb, IDictionary<string, double> parameters,
            IDictionary<string, IList<double>> oldValue)
        {
            CheckQuoteBasic(qb);
            return UpdateInternal(qb, 0, qb.Close.Count - 1, parameters, oldValue);
        }

        public IDictionary<string, IList<double>> Compute(IQuoteBasic qb, int startIndex, int endIndex,
            IDictionary<string, double> parameters)
        {
            CheckQuoteBasic(qb);
            var result = new Dictionary<string, IList<double>>
            {
                { KEY_K, new List<double>() }, { KEY_D, new List<double>() }, { KEY_J, new List<double>() }
            };
            CheckRange(qb, startIndex, endIndex, parameters);
            // Empty lists make Append start K and D at 50, and fromIndex equal to startIndex
            // computes every bar of the range.
            Append(qb, startIndex, startIndex, endIndex, parameters, result);
            return result;
        }

        public IDictionary<string, IList<double>> Compute(IQuoteBasic qb, IDictionary<string, double> parameters)
        {
            CheckQuoteBasic(qb);
            return Compute(qb, 0, qb.Close.Count - 1, parameters);
        }

        /// <summary>
        /// Recomputes the last stored value, then appends through endIndex. The lists in oldValue
        /// are changed in place and returned.
        /// </summary>
        private IDictionary<string, IList<double>> UpdateInternal(IQuoteBasic qb, int startIndex, int endIndex,
            IDictionary<string, double> parameters, IDictionary<string, IList<double>> oldValue)
        {
            CheckRange(qb, startIndex, endIndex, parameters);
            // oldValue must hold all three keys and at least one K value. The D and J lists are
            // taken to be as long as K.
            if (oldValue == null || !oldValue.ContainsKey(KEY_K) || !oldValue.ContainsKey(KEY_D) || !oldValue.ContainsKey(KEY_J) ||
                oldValue[KEY_K] == null || oldValue[KEY_K].Count < 1)
            {
                throw new ArgumentException("oldValue");
            }

            // Example: startIndex 0 with 10 stored values for bars 0 to 9. Index 9 is removed from
            // each list, and Append restarts at bar 9 with K and D from bar 8. With a single
            // stored value, the lists empty out and K and D start again at 50.
            int last = oldValue[KEY_K].Count - 1;
            foreach (var list in oldValue.Values)
            {
                list.RemoveAt(last);
            }
            Append(qb, startIndex, startIndex + last, endIndex, parameters, oldValue);
            return oldValue;
        }

        private void Append(IQuoteBasic qb, int startIndex, int fromIndex, int endIndex,
            IDictionary<string, double> parameters, IDictionary<string, IList<double>> result)
        {
            // N is cast to int, so a window of 9.5 becomes 9. M1 and M2 keep any fraction.
            int n = (int)parameters[PARAM_N];
            double m1 = parameters[PARAM_M1];
            double m2 = parameters[PARAM_M2];
            IList<double> kList = result[KEY_K], dList = result[KEY_D], jList = result[KEY_J];

            double k = kList.Count > 0 ? kList[kList.Count - 1] : 50.0;
            double d = dList.Count > 0 ? dList[dList.Count - 1] : 50.0;
            for (int i = fromIndex; i <= endIndex; i++)
            {
                double high = double.MinValue, low = double.MaxValue;
                // The window is the N bars ending at i. It is shortened at the start of the series
                // and can reach before startIndex, so N 9 at bar 3 uses bars 0 to 3.
                for (int j = Math.Max(0, i - n + 1); j <= i; j++)
                {
                    high = Math.Max(high, qb.High[j]);
                    low = Math.Min(low, qb.Low[j]);
                }
                // A flat window, where high equals low, would divide by zero, so RSV is 50 there.
                // Example: high 12, low 8 and close 11 give RSV 75. With M1 and M2 of 3 and a
                // starting value of 50, K = (2*50+75)/3 ≈ 58.33, D = (2*50+58.33)/3 ≈ 52.78 and J
                // ≈ 69.44.
                double rsv = high > low ? (qb.Close[i] - low) / (high - low) * 100.0 : 50.0;
                k = ((m1 - 1) * k + rsv) / m1;
                d = ((m2 - 1) * d + k) / m2;
                kList.Add(k);
                dList.Add(d);
                jList.Add(3 * k - 2 * d);
            }
        }

        private static void CheckQuoteBasic(IQuoteBasic qb)
        {
            if (qb == null) throw new ArgumentNullException("qb");
            if (qb.Close == null || qb.High == null || qb.Low == null) throw new ArgumentException("qb.Close, qb.High or qb.Low == null");
        }

        private static void CheckRange(IQuoteBasic qb, int startIndex, int endIndex, IDictionary<string, double> parameters)
        {
            if (parameters == null) throw new ArgumentNullException("parameters");
            // endIndex must lie inside the Close list. The window reads High and Low at the same
            // indexes, so those lists must be at least as long.
            if (startIndex > endIndex || startIndex < 0 || endIndex >= qb.Close.Count)
            {
                throw new ArgumentException(string.Format("startIndex: {0}, endIndex: {1}, list.Count: {2}", startIndex,
                    endIndex, qb.Close.Count));
            }
            // A missing key makes the dictionary indexer throw KeyNotFoundException. An M1 of 1
            // makes K equal to RSV, since (1-1)*K' drops out.
            if (parameters[PARAM_N] < 1 || parameters[PARAM_M1] < 1 || parameters[PARAM_M2] < 1)
            {
                throw new ArgumentException("parameters of KDJ should >= 1.");
            }
        }
    }
}
