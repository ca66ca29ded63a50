/*
 * Computes Bollinger bands for each bar. MB is the average of the trailing Day closes, and UP and
 * DN lie K times the standard deviation of those same closes above and below it. Compute builds
 * three new lists for bars startIndex to endIndex in one pass. Update takes the lists from an
 * earlier result, recomputes their last entries and appends entries for bars added since, changing
 * them in place and returning the same dictionary. Where fewer than Day bars exist at the start of
 * the series, the average and deviation use all bars so far. The deviation is summed over the
 * whole window for every bar, so the cost per bar grows with Day.
 */
using System;
using System.Collections.Generic;
using PortableTechnicalAnalysis;
using TraderMobilePortableLib.Indicator.Interface;

namespace TraderMobilePortableLib.Indicator.Model
{
    /// <summary>
    /// BOLL布林线，又被称为布林轨道，利用统计原理，求出股票价格的标准差及其信赖区间，从而确定股价的波动范围及未来走势，
    /// 利用波带显示其安全高低价位，因而也被称为布林带（Bolinger Band）。
    ///BOLL也是一种非常简单易用的技术指标，其参数少，只有一个参数，同时使用也很方便。一般情况下，价格确实是围绕某个中心在波动，
    ///这正是统计学上的随机波动特征。波动的基本特征是在一个常数附近起伏，这个常数即是价格波动的中心。
    /// 布林指标（Bolling Band，BOLL） 公式：
    /// 中轨线：MB＝(N－1)日的收市价之和÷N
    /// 上轨线：MB＋K×σ(K为带宽参数，通常为2)
    /// 下轨线：MB－K×σ 
    /// 
    /// </summary>
    public class BOLLIndicatorCompute : IIndicatorCompute
    {
        #region data.
        /// <summary>
        /// Keys of the middle, upper and lower band lists in the result and in oldValue; Update
        /// expects the three lists in oldValue to have equal length.
        /// </summary>
        public const string KEY_MB = "MB";
        public const string KEY_UP = "UP";
        public const string KEY_DN = "DN";

        /// <summary>
        /// Day is truncated to int and must be at least 1; K is used as a double, so fractional
        /// band widths work.
        /// </summary>
        public const string PARAM_DAY = "Day";
        public const string PARAM_K = "K";
        #endregion

        public string IndicatorName => "BOLL";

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
            if (null == qb)
            {
                throw new ArgumentNullException("qb");
            }

            if (null == qb.Close)
            {
                throw new ArgumentException("qb.Close == null");
            }

            return UpdateInternal(qb, 0, qb.Close.Count - 1, parameters, oldValue);
        }

        private IDictionary<string, IList<double>> UpdateInternal(IQuoteBasic qb, int startIndex, int endIndex, IDictionary<string, double> parameters, IDictionary<string, IList<double>> oldValue)
        {
            if (null == parameters)
            {
                throw new ArgumentNullException("parameters");
            }
            // Requires 0 <= startIndex <= endIndex < Close.Count.
            if (startIndex > endIndex || startIndex < 0 || endIndex >= qb.Close.Count)
            {
                throw new ArgumentException(
                    string.Format("startIndex: {0}, endIndex: {1}, list.Count: {2}",
                        startIndex, endIndex, qb.Close.Count)
                    );
            }
            // Update always rewrites the last entries, so it throws unless all three lists exist
            // and are non-empty.
            if (null == oldValue
                || !oldValue.ContainsKey(KEY_MB)
                || null == oldValue[KEY_MB]
                || oldValue[KEY_MB].Count < 1
                || !oldValue.ContainsKey(KEY_UP)
                || null == oldValue[KEY_UP]
                || oldValue[KEY_UP].Count < 1
                || !oldValue.ContainsKey(KEY_DN)
                || null == oldValue[KEY_DN]
                || oldValue[KEY_DN].Count < 1
                )
            {
                throw new ArgumentException("oldValue");
            }

            IList<double> upList = oldValue[KEY_UP];
            IList<double> mbList = oldValue[KEY_MB];
            IList<double> dnList = oldValue[KEY_DN];
            // Entry j of each list belongs to bar startIndex + j. The position comes from upList
            // while the early-return check uses mbList; the two agree when the lists have equal
            // length.
            int posCollectionIndex = upList.Count - 1;

            int day = (int)parameters[PARAM_DAY];
            double k = parameters[PARAM_K];
            int dayMinusOne = day - 1;
            double sum = 0;
            double ma = 0;
            double md = 0;
            int count = 0;
            if (day < 1)
            {
                throw new ArgumentException(string.Format("parameters[Day]({0}) should >= 1. ", day));
            }
            /*
            计算最后一个boll值
            */
            int index = startIndex + upList.Count - 1;
            //计算最后的ma值时，需要考虑数据比较少时，如days为10，但是数据只有5个
            for (int i = Math.Max(0, index - day + 1); i <= index; i++)
            {
                sum = sum + qb.Close[i];
                count++;
            }
            ma = sum / count;
            // The deviation covers the same bars as the sum, starting at bar 0 when fewer than Day
            // bars exist.
            md = CalcMd(qb, Math.Max(0, index - day + 1), index, ma);
            // Overwrites the last entry of all three lists in place rather than appending.
            UpdateBoll(mbList, upList, dnList, posCollectionIndex, ma, md, k);
            index++;
            /*
            只有最后一个boll需要更新
            */
            if (qb.Close.Count - startIndex <= mbList.Count)
            {
                // Reached when the series holds no bars past the stored ones; only the last
                // entries were refreshed.
                return oldValue;
            }

            /*
            计算出不够Day的BOLL
            */
            while (count < dayMinusOne + 1 && index <= endIndex)
            {
                // Grows a window that starts at bar 0 until it holds Day bars or endIndex is
                // passed; ma and the deviation use count bars.
                sum = sum + qb.Close[index];
                count++;
                ma = sum / count;
                md = CalcMd(qb, index - count + 1, index, ma);
                AddBoll(mbList, upList, dnList, ma, md, k);
                index++;
            }

            /*
            计算出正常的BOLL
            */
            for (; index <= endIndex; index++)
            {
                // count equals Day whenever this loop runs, because the loop above stops short of
                // Day only once index has passed endIndex. The deviation therefore covers bars
                // index - Day + 1 to index, the same bars as the sum.
                sum = sum - qb.Close[index - day];
                sum = sum + qb.Close[index];
                ma = sum / day;
                md = CalcMd(qb, index - count + 1, index, ma);
                AddBoll(mbList, upList, dnList, ma, md, k);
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

            /////////////////////////////////////////////
            // 因为boll指标可以同时计算中轨(MB)、上轨(UP)、
            // 下轨(DN), 所以索性在一次循环里 n 个点同时算出
            // 三个值.
            //////////////////////////////////////////////
            List<double> mbList = new List<double>();
            List<double> upList = new List<double>();
            List<double> dnList = new List<double>();

            int day = (int)parameters[PARAM_DAY];
            double k = parameters[PARAM_K];
            int dayMinusOne = day - 1;
            int index = startIndex;
            if (day < 1)
            {
                throw new ArgumentException(string.Format("parameters[Day]({0}) should >= 1. ", day));
            }

            double sum = 0;
            double ma = 0;
            double md = 0;
            // When startIndex lies within the first Day bars, closes before it are summed first,
            // so each early entry uses all bars from 0.
            if (startIndex <= dayMinusOne)
            {
                //需要估算值
                index = 0;
                while (index < startIndex)
                {
                    sum = sum + qb.Close[index];
                    index++;
                }

                while (index <= dayMinusOne && index <= endIndex)
                {
                    sum = sum + qb.Close[index];
                    // Example with Day 2, K 2 and closes 10, 11: bar 0 gives MB 10 and zero
                    // deviation, so UP and DN are 10; bar 1 gives MB 10.5 and deviation 0.5, so UP
                    // is 11.5 and DN is 9.5.
                    ma = sum / (index + 1);
                    md = CalcMd(qb, 0, index, ma);
                    AddBoll(mbList, upList, dnList, ma, md, k);
                    index++;
                }
            }
            else
            {
                //不需要估值
                index = startIndex - day + 1;
                //先满足第Day-1个boll
                while (index <= startIndex)
                {
                    sum = sum + qb.Close[index];
                    index++;
                }
                // index now stands at startIndex + 1, ready for the sliding loop; this first entry
                // averages the Day bars ending at startIndex.
                ma = sum / day;
                md = CalcMd(qb, startIndex - day + 1, startIndex, ma);
                AddBoll(mbList, upList, dnList, ma, md, k);
            }

            /*
            日期Days-1以后的BOLL值
            */
            while (index <= endIndex)
            {
                // index is at least Day here, so index - Day is in range. Continuing the example
                // with close 12, the sum 21 becomes 23 and MB 11.5; the deviation over bars 1 and
                // 2 is 0.5, so UP is 12.5 and DN is 10.5.
                sum = sum - qb.Close[index - day];
                sum = sum + qb.Close[index];
                ma = sum / day;
                md = CalcMd(qb, index - day + 1, index, ma);
                AddBoll(mbList, upList, dnList, ma, md, k);
                index++;
            }

            // Each list holds one entry per bar from startIndex to endIndex, entry 0 belonging to
            // startIndex.
            result.Add(KEY_MB, mbList);
            result.Add(KEY_UP, upList);
            result.Add(KEY_DN, dnList);

            return result;
        }

        /// <summary>
        /// 往结果集里添加boll
        /// </summary>
        /// <param name="mbList">中轨集合</param>
        /// <param name="upList">上轨集合</param>
        /// <param name="dnList">下轨集合</param>
        /// <param name="ma">当前的ma值</param>
        /// <param name="md">当前的md值</param>
        /// <param name="k">带宽K</param>
        private static void AddBoll(IList<double> mbList, IList<double> upList, IList<double> dnList, double ma, double md, double k)
        {
            // A zero deviation, as for a single bar or equal closes, makes all three bands equal.
            mbList.Add(ma);
            upList.Add(ma + k * md);
            dnList.Add(ma - k * md);
        }

        /// <summary>
        /// 更新boll
        /// </summary>
        /// <param name="mbList">中轨</param>
        /// <param name="upList">上轨</param>
        /// <param name="dnList">下轨</param>
        /// <param name="index">索引</param>
        /// <param name="ma">当前的ma值</param>
        /// <param name="md">当前的md值</param>
        /// <param name="k">带宽K</param>
        private static void UpdateBoll(IList<double> mbList, IList<double> upList, IList<double> dnList, int index, double ma, double md, double k)
        {
            // index is a position in the lists, not a bar index.
            mbList[index] = ma;
            upList[index] = ma + k * md;
            dnList[index] = ma - k * md;
        }

        /// <summary>
        /// 计算md
        /// </summary>
        /// <param name="qb">数据集合</param>
        /// <param name="sIndex">起始索引</param>
        /// <param name="eIndex">结束索引</param>
        /// <param name="ma">当前的ma值</param>
        /// <returns>计算好的md</returns>
        private static double CalcMd(IQuoteBasic qb, int sIndex, int eIndex, double ma)
        {
            // Population standard deviation: the sum of squares is divided by the bar count n =
            // eIndex - sIndex + 1, not n - 1. E.g. closes 10 and 11 around 10.5 give sqrt(0.5 / 2)
            // = 0.5.
            double sum = 0;
            for (int i = sIndex; i <= eIndex; i++)
            {
                sum = sum + Math.Pow(qb.Close[i] - ma, 2);
            }
            return Math.Sqrt(sum / (eIndex - sIndex + 1));
        }

        /// <summary>
        /// 计算md
        /// </summary>
        /// <param name="qb">数据集合</param>
        /// <param name="sIndex">起始索引</param>
        /// <param name="eIndex">结束索引</param>
        /// <param name="mdSum">md的集合</param>
        /// <param name="ma">当前的ma值</param>
        /// <returns>计算好的md</returns>
        private static double CalcMd(IQuoteBasic qb, int sIndex, int eIndex, ref double mdSum, double ma)
        {
            for (int i = sIndex; i <= eIndex; i++)
            {
                mdSum = mdSum + Math.Pow(qb.Close[i] - ma, 2);
            }
            return Math.Sqrt(mdSum / (eIndex - sIndex + 1));
        }


    }
}
