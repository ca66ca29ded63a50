/*
 * Computes BIAS, the percentage by which each close lies above or below the average of the
 * trailing Day closes. Compute builds a new list for bars startIndex to endIndex. Update takes the
 * list from an earlier result and recomputes its last value, so a changed last close is reflected.
 * It then appends values for bars added since, changing that list in place and returning the same
 * dictionary. Where fewer than Day bars exist at the start of the series, the average uses all
 * bars so far. The public overloads reject a null series; the shorter ones cover the whole series.
 */
using System;
using System.Collections.Generic;
using LogInterface;
using PortableTechnicalAnalysis;
using TraderMobilePortableLib.Indicator.Interface;

namespace TraderMobilePortableLib.Indicator.Model
{
    /// <summary>
    /// BISE乖离率，又称偏离率，是测算葛济价格在波动过程中与移动平均线可能出现偏离的程度，从而得出价格基移动平均线之间的最大值。这个最大值为乖离
    ///率临界值，根据这个值可以作为价格趋利反弹的预警范围，那么这个值就是乖离率。
    /// 
    /// 公式：
    /// BIAS = (收盘价-移动平均收盘价)/移动平均收盘价 * 100%
    /// </summary>
    public class BIASIndicatorCompute : IIndicatorCompute
    {
        #region data.
        /// <summary>
        /// Key of the single result list, both in the returned dictionary and in oldValue.
        /// </summary>
        public const string KEY_BIAS = "BIAS";
        /// <summary>
        /// Parameter key for the window length; its value is truncated to int and must be at least
        /// 1.
        /// </summary>
        public const string PARAM_DAY = "Day";
        #endregion

        public string IndicatorName => KEY_BIAS;

        public IDictionary<string, IList<double>> Update(IQuoteBasic qb, int startIndex, int endIndex, IDictionary<string, double> parameters, IDictionary<string, IList<double>> oldValue)
        {
            if(null == qb) {
                throw new ArgumentNullException("qb");
            }

            if(null == qb.Close) {
                throw new ArgumentException("qb.Close == null");
            }

            return UpdateInternal(qb, startIndex, endIndex, parameters, oldValue);
        }

        public IDictionary<string, IList<double>> Update(IQuoteBasic qb, IDictionary<string, double> parameters, IDictionary<string, IList<double>> oldValue)
        {
            if(null == qb) {
                throw new ArgumentNullException("qb");
            }

            if(null == qb.Close) {
                throw new ArgumentException("qb.Close == null");
            }
            
            return UpdateInternal(qb, 0, qb.Close.Count - 1, parameters, oldValue);
        }

        private IDictionary<string, IList<double>> UpdateInternal(IQuoteBasic qb, int startIndex, int endIndex, IDictionary<string, double> parameters, IDictionary<string, IList<double>> oldValue)
        {
            if(null == parameters) {
                throw new ArgumentNullException("parameters");
            }
            // Requires 0 <= startIndex <= endIndex < Close.Count.
            if(startIndex > endIndex || startIndex < 0 || endIndex >= qb.Close.Count) {
                throw new ArgumentException(
                    string.Format("startIndex: {0}, endIndex: {1}, list.Count: {2}",
                        startIndex, endIndex, qb.Close.Count)
                    );
            }
            // Update always rewrites the last stored value, so it throws when there is none rather
            // than starting from scratch.
            if(null == oldValue 
                || !oldValue.ContainsKey(KEY_BIAS) 
                || null == oldValue[KEY_BIAS] 
                || oldValue[KEY_BIAS].Count < 1
                ) {
                throw new ArgumentException("oldValue");
            }

            IList<double> biasList = oldValue[KEY_BIAS];
            int posBiasList = biasList.Count - 1;

            int day = (int)parameters[PARAM_DAY];
            int dayMinusOne = day - 1;
            double sum = 0;
            if(day < 1) {
                throw new ArgumentException(string.Format("parameters[Day]({0}) should >= 1. ", day));
            }
            /*
            计算最后一个BIAS值
            */
            int index = startIndex + biasList.Count - 1;
            // index is the bar of the last stored value, since entry j of biasList belongs to bar
            // startIndex + j; e.g. startIndex 0 with 2 stored values gives bar 1, and with Day 3
            // the loop below sums bars 0 and 1.
            int i = 0;
            // i ends as the number of bars summed, at most Day.
            for (int calcDay = Math.Max(0, index - day + 1); calcDay <= index; calcDay++, i++)
            {
                sum = sum + qb.Close[calcDay];
            }
            biasList[posBiasList] = sum / i;
            // Overwrites the last stored value with BIAS from the i bars summed, e.g. closes 10
            // and 11 average 10.5, giving (11 - 10.5) / 10.5 * 100, about 4.76.
            UpdateBias(qb, biasList, i, index, posBiasList, sum);
            index++;
            /*
            只有最后一个BIAS需要更新
            */
            if (qb.Close.Count - startIndex <= biasList.Count)
            {
                // Reached when the series has no bars beyond the stored ones; only the last value
                // was refreshed.
                return oldValue;
            }

            /*
            计算出不够Day的BIAS
            */
            for (; i < dayMinusOne + 1 && index <= endIndex; index++)
            {
                // Continues a window that starts at bar 0 and holds fewer than Day bars, growing
                // it one bar at a time until it holds Day bars or endIndex is passed.
                sum = sum + qb.Close[index];
                i++;
                AddBias(qb, biasList, i, index, sum);
            }

            /*
            计算出正常的BIAS
            */
            for (; index <= endIndex; index++)
            {
                // From here the window holds Day bars, so each step drops the oldest close and
                // adds the new one.
                sum = sum - qb.Close[index - day];
                sum = sum + qb.Close[index];
                AddBias(qb, biasList, day, index, sum);
            }

            return oldValue; 
        }

        public IDictionary<string, IList<double>> Compute(IQuoteBasic qb, int startIndex, int endIndex, IDictionary<string, double> parameters)
        {
            if (null == qb)
            {
                throw new ArgumentNullException("qb");
            }

            if (null == qb.Close)
            {
                throw new ArgumentException("qb.Close == null");
            }

            return ComputeInternal(qb, startIndex, endIndex, parameters);
        }

        public IDictionary<string, IList<double>> Compute(IQuoteBasic qb, IDictionary<string, double> parameters)
        {
            if (null == qb)
            {
                throw new ArgumentNullException("qb");
            }

            if (null == qb.Close)
            {
                throw new ArgumentException("qb.Close == null");
            }

            return ComputeInternal(qb, 0, qb.Close.Count - 1, parameters);
        }

        private IDictionary<string, IList<double>> ComputeInternal(IQuoteBasic qb, int startIndex, int endIndex, IDictionary<string, double> parameters)
        {
            if (null == parameters)
            {
                throw new ArgumentNullException("parameters");
            }
            if (startIndex > endIndex || startIndex < 0 || endIndex >= qb.Close.Count)
            {
                throw new ArgumentException(
                    string.Format("startIndex: {0}, endIndex: {1}, list.Count: {2}",
                        startIndex, endIndex, qb.Close.Count)
                    );
            }

            Dictionary<string, IList<double>> result = new Dictionary<string, IList<double>>();

            List<double> biasList = new List<double>();

            int day = (int)parameters[PARAM_DAY];
            int dayMineOne = day - 1;
            int index = startIndex;
            if (day < 1)
            {
                throw new ArgumentException(string.Format("parameters[Day]({0}) should >= 1. ", day));
            }

            /*
            计算SS值，先计算前N-1天的总和
            */
            double sum = 0;
            // When startIndex lies within the first Day bars, closes before startIndex are summed
            // first. E.g. Day 3 and closes 10, 11, 12 from startIndex 0 give averages 10, 10.5 and
            // 11, and BIAS 0, about 4.76 and about 9.09.
            if (startIndex <= dayMineOne)
            {
                /*
                计算sum
                */
                index = 0;
                for (; index < startIndex; index++)
                {
                    sum = sum + qb.Close[index];
                }
                /*
                计算前Day-1的BIAS，由于数量不够，前days-1的BIAS会比较大或者极大，具体情况根据days
                和startIndex而定。
                */
                for (index = startIndex; index <= dayMineOne && index <= endIndex; index++)
                {
                    // index + 1 is the count of bars from bar 0, so each early average covers
                    // every bar so far.
                    sum = sum + qb.Close[index];
                    AddBias(qb, biasList, index + 1, index, sum);
                }
            }
            else
            {
                /*
                计算sum
                */
                index = startIndex - day + 1;
                // Otherwise the Day bars ending at startIndex are summed, which leaves index at
                // startIndex + 1 for the sliding loop.
                for (; index <= startIndex; index++)
                {
                    sum = sum + qb.Close[index];
                }
                /*
                计算Day-1以后的BIAS值
                */
                AddBias(qb, biasList, day, startIndex, sum);
            }

            /*
            日期Days-1以后的BIAS值
            */
            for (int i = index; i <= endIndex; i++)
            {
                // index is at least Day by now, so index - Day stays in range. Continuing the
                // example with close 13, the sum 33 becomes 36, the average 12 and BIAS about
                // 8.33.
                sum = sum - qb.Close[i - day];
                sum = sum + qb.Close[i];
                AddBias(qb, biasList, day, i, sum);
            }

            // The list holds one value per bar from startIndex to endIndex, entry 0 belonging to
            // startIndex.
            result.Add(KEY_BIAS, biasList);

            return result; 
        }

        private static void AddBias(IQuoteBasic qb, IList<double> biasList, int day, int currentIndex, double sum)
        {
            // A zero average gives infinity or NaN in double arithmetic rather than an exception.
            double ma = sum / day;
            double val = (qb.Close[currentIndex] - ma) / ma * 100;
            biasList.Add(val);
        }
        
        private static void UpdateBias(IQuoteBasic qb, IList<double> biasList, int day, int currentIndex, int index, double sum)
        {
            // Same formula as AddBias with the bar count passed as day, but it overwrites position
            // index instead of appending.
            double ma = sum / day;
            double val = (qb.Close[currentIndex] - ma) / ma * 100;
            biasList[index] = val;
        }
    }

}
