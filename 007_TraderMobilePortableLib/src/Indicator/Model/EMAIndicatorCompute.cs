/*
 * Builds an exponential moving average of the close prices in an IQuoteBasic and returns it as one
 * list under the key "EMA". Compute starts a fresh list over a chosen index range. It seeds the
 * list with the first close, then applies EMA = k·close + (1−k)·previous EMA, where k = 2/(Day+1).
 * Update takes a list produced earlier for the same start index, recomputes its last element and
 * appends values up to endIndex. It changes that list in place and hands back the caller's own
 * dictionary. The public overloads check only the quote and its close list; the private methods
 * check the range and the parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PortableTechnicalAnalysis;
using TraderMobilePortableLib.Indicator.Interface;

namespace TraderMobilePortableLib.Indicator.Model
{
    /// <summary>
    /// 参考QUANTUM的EMA实现的
    /// 备注: 这里的参数需要按照计算的顺序进行传入
    /// </summary>
    public class EMAIndicatorCompute : IIndicatorCompute
    {
        /// <summary>
        /// Result key for the EMA list, used both in the returned dictionary and in the dictionary
        /// passed to Update.
        /// </summary>
        public const String KEY_EMA = "EMA";
        /// <summary>
        /// Parameter key for the period; the value is read as a double and truncated to int.
        /// </summary>
        public const String PARAM_DAY = "Day";

        /// <summary>
        /// 指标名称
        /// </summary>
        public String IndicatorName
        {
            get { return KEY_EMA; }
        }

        /// <summary>
        /// update指定的列表数据
        /// </summary>
        /// <param name="qb"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <param name="parameters"></param>
        /// <param name="oldValue"></param>
        /// <returns></returns>
        public IDictionary<String, IList<double>> Update(IQuoteBasic qb, int startIndex, int endIndex, IDictionary<String, double> parameters,
            IDictionary<string, IList<double>> oldValue)
        {
            // These null checks must run before UpdateInternal, because its range check reads
            // qb.Close.Count.
            if (qb == null) throw new ArgumentNullException("qb");
            if (qb.Close == null) throw new ArgumentException("qb.Close == null");

            return UpdateInternal(qb, startIndex, endIndex, parameters, oldValue);
        }

        /// <summary>
        /// update整体的数据
        /// </summary>
        /// <param name="qb"></param>
        /// <param name="parameters"></param>
        /// <param name="oldValue"></param>
        /// <returns></returns>
        public IDictionary<String, IList<double>> Update(IQuoteBasic qb, IDictionary<String, double> parameters, IDictionary<String, IList<double>> oldValue)
        {
            if (qb == null) throw new ArgumentNullException("qb");
            if (qb.Close == null) throw new ArgumentException("qb.Close == null");

            // This overload spans every close, from 0 to Count − 1. An empty close list gives
            // endIndex −1, which fails the range check.
            return UpdateInternal(qb, 0, qb.Close.Count - 1, parameters, oldValue);
        }

        private IDictionary<String, IList<double>> UpdateInternal(IQuoteBasic qb, int startIndex, int endIndex, IDictionary<String, double> parameters,
            IDictionary<string, IList<double>> oldValue)
        {
            if (parameters == null) throw new ArgumentNullException("parameters");
            // The range is inclusive at both ends and must lie inside the close list; startIndex
            // equal to endIndex is allowed.
            if (startIndex > endIndex || startIndex < 0 || endIndex >= qb.Close.Count)
            {
                throw new ArgumentException(string.Format("startIndex: {0}, endIndex: {1}, list.Count: {2}", startIndex, endIndex, qb.Close.Count));
            }
            // An earlier result with at least one EMA value is required, because the recurrence
            // continues from its last element.
            if (oldValue == null || !oldValue.ContainsKey(KEY_EMA) || oldValue[KEY_EMA] == null || oldValue[KEY_EMA].Count < 1) throw new ArgumentException("oldValue");
            var oldEMA = oldValue[KEY_EMA];
            var oldEMACount = oldEMA.Count;
            // Position of the last stored value. It is the only existing element that gets
            // rewritten, since the close of its bar may have changed.
            var startIndexUpdateOldEMA = oldEMACount - 1;

            var currentDay = (int)parameters[PARAM_DAY];
            if (currentDay < 0) throw new ArgumentException(String.Format("parameters[Day]({0}) should >= 0. ", currentDay));

            // Element i of the stored EMA belongs to close index startIndex + i, so this is the
            // close behind the last stored value. Example: startIndex 0 with two stored values
            // points at close 1.
            var currentUpdateParameterIndex = startIndex + oldEMA.Count - 1;

            //k值，表示常数
            var k = 2.0 / (currentDay + 1);

            //如果就一个的情况下，需要特殊处理
            if (oldEMA.Count == 1)
            {
                // A single stored value has no predecessor, so it is reseeded with the close
                // itself, the same way Compute starts.
                oldEMA[startIndexUpdateOldEMA] = qb.Close[currentUpdateParameterIndex];
            }
            else
            {
                //EMA(n)=2/(n+1)*价格(n)+(1-2/(n+1))*EMA(n-1)
                oldEMA[startIndexUpdateOldEMA] = k * qb.Close[currentUpdateParameterIndex] + (1.0 - k) * (oldEMA[startIndexUpdateOldEMA - 1]);
            }

            //从下一个开始
            currentUpdateParameterIndex++;
            // Appends one value for each close after the rewritten one, through endIndex; when the
            // stored list already reaches endIndex nothing is added. Example with Day 3 (k = 0.5):
            // stored [10, 11] and closes now [10, 13, 14]. Element 1 becomes 0.5·13 + 0.5·10 =
            // 11.5, then 0.5·14 + 0.5·11.5 = 12.75 is appended.
            for (; currentUpdateParameterIndex <= endIndex; currentUpdateParameterIndex++)
            {
                oldEMA.Add(k * qb.Close[currentUpdateParameterIndex] + (1.0 - k) * (oldEMA.Last()));
            }

            // The returned dictionary and its EMA list are the same objects the caller passed in.
            return oldValue;
        }

        /// <summary>
        /// 计算指定区间的结果
        /// </summary>
        /// <param name="qb"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IDictionary<String, IList<double>> Compute(IQuoteBasic qb, int startIndex, int endIndex, IDictionary<String, double> parameters)
        {
            if (qb == null) throw new ArgumentNullException("qb");
            if (qb.Close == null) throw new ArgumentException("qb.Close == null");

            return ComputeInternal(qb, startIndex, endIndex, parameters);
        }

        /// <summary>
        /// 计算整体的结果
        /// </summary>
        /// <param name="qb"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public IDictionary<String, IList<double>> Compute(IQuoteBasic qb, IDictionary<String, double> parameters)
        {
            if (qb == null) throw new ArgumentNullException("qb");
            if (qb.Close == null) throw new ArgumentException("qb.Close == null");

            // Covers the whole close list.
            return ComputeInternal(qb, 0, qb.Close.Count - 1, parameters);
        }

        private IDictionary<String, IList<double>> ComputeInternal(IQuoteBasic qb, int startIndex, int endIndex, IDictionary<String, double> parameters)
        {
            if (parameters == null) throw new ArgumentNullException("parameters");

            if (startIndex > endIndex || startIndex < 0 || endIndex >= qb.Close.Count)
            {
                throw new ArgumentException(string.Format("startIndex: {0}, endIndex: {1}, list.Count: {2}", startIndex, endIndex, qb.Close.Count));
            }

            var retList = new Dictionary<String, IList<double>>();

            //使用list保存计算的结果，这样方便后面的操作
            var emaResultList = new List<double>();

            // A missing Day key fails in the dictionary lookup, and a fractional Day is truncated
            // by the cast.
            var currentDay = (int)parameters[PARAM_DAY];
            // Only negative periods are rejected.
            if (currentDay < 0) throw new ArgumentException(String.Format("parameters[Day]({0}) should >= 0. ", currentDay));

            //k值，表示常数
            var k = 2.0 / (currentDay + 1);

            // The first result equals the first close in the range. The output therefore has
            // endIndex − startIndex + 1 values, and element 0 matches close startIndex.
            emaResultList.Add(qb.Close[startIndex]);

            //从startIndex + 1开始计算，第1个数在上面已经进行计算了
            for (int i = startIndex + 1; i <= endIndex; i++)
            {
                // Each step feeds on the value just added. Example with Day 3 (k = 0.5) over
                // closes [10, 12, 14]: 10, then 0.5·12 + 0.5·10 = 11, then 0.5·14 + 0.5·11 = 12.5.
                emaResultList.Add(k * qb.Close[i] + (1.0 - k) * (emaResultList.Last()));
            }

            //放到字典中然后返回
            retList.Add(KEY_EMA, emaResultList);
            // A new dictionary holding only the EMA key; Update expects this shape back as its
            // oldValue.
            return retList;
        }
    }
}
