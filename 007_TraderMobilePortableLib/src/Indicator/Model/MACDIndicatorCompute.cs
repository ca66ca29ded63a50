/*
 * Computes MACD from close prices as three lists. DIF is the short-period EMA minus the
 * long-period EMA, DEM is an EMA of DIF with period M, and OSC is DIF minus DEM. Every EMA comes
 * from EMAIndicatorCompute. Compute builds all three over an index range and also stores the short
 * EMA, long EMA and DIF EMA under private keys in the same dictionary. Update needs that
 * dictionary back: it extends the stored EMAs in place, rewrites the last DIF, DEM and OSC values,
 * appends new ones and returns the same dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PortableTechnicalAnalysis;
using TraderMobilePortableLib.Indicator.Interface;

namespace TraderMobilePortableLib.Indicator.Model
{
    /// <summary>
    /// 参考QUANTUM的MACD实现的
    /// 
    /// http://baike.baidu.com/link?url=9eq0SbAx5nzvnTL2dCseZpJd3JaV6300gQKV9H_eof-eVyNNlwVfSdNGZ5Ywt4bi-D01D1xPaHL7Qg5SDjbNbK
    /// 备注: 
    /// 这个指标需要传入参数Short,Long,和M参数
    ///
    /// </summary>
    public class MACDIndicatorCompute : IIndicatorCompute
    {
        /// <summary>
        /// Output keys; OSC is the histogram.
        /// </summary>
        public const String KEY_DIF = "DIF";
        public const String KEY_DEM = "DEM";
        public const String KEY_OSC = "OSC";

        /// <summary>
        /// Input keys: the two EMA periods, and the period used to average DIF.
        /// </summary>
        public const String PARAM_SHORT = "Short";
        public const String PARAM_LONG = "Long";
        public const String PARAM_M = "M";

        /// <summary>
        /// Extra keys placed in Compute's result so Update can continue each underlying EMA instead
        /// of starting it again.
        /// </summary>
        private const string PRIVATE_EMA_SHORT = "macd_ema_short";
        private const string PRIVATE_EMA_LONG = "macd_ema_long";
        private const string PRIVATE_EMA_DIF = "macd_ema_dif";

        /// <summary>
        /// 获取当前的名称
        /// </summary>
        public String IndicatorName
        {
            get { return "MACD"; }
        }

        /// <summary>
        /// Update指定的区间
        /// </summary>
        /// <param name="qb"></param>
        /// <param name="startIndex"></param>
        /// <param name="endIndex"></param>
        /// <param name="parameters"></param>
        /// <param name="oldValue"></param>
        /// <returns></returns>
        public IDictionary<string, IList<double>> Update(PortableTechnicalAnalysis.IQuoteBasic qb, int startIndex, int endIndex,
            IDictionary<string, double> parameters, IDictionary<string, IList<double>> oldValue)
        {
            // Null checks come first, because the range check reads qb.Close.Count.
            if (qb == null) throw new ArgumentNullException("qb");
            if (qb.Close == null) throw new ArgumentException("qb.Close == null");

            return UpdateInternal(qb, startIndex, endIndex, parameters, oldValue);
        }

        /// <summary>
        /// Update整体的区间(整个list)
        /// </summary>
        /// <param name="qb"></param>
        /// <param name="parameters"></param>
        /// <param name="oldValue"></param>
        /// <returns></returns>
        public IDictionary<string, IList<double>> Update(PortableTechnicalAnalysis.IQuoteBasic qb, IDictionary<string, double> parameters,
            IDictionary<string, IList<double>> oldValue)
        {
            if (qb == null) throw new ArgumentNullException("qb");
            if (qb.Close == null) throw new ArgumentException("qb.Close == null");

            return UpdateInternal(qb, 0, qb.Close.Count - 1, parameters, oldValue);
        }

        private IDictionary<String, IList<double>> UpdateInternal(IQuoteBasic qb, int startIndex, int endIndex,
            IDictionary<String, double> parameters, IDictionary<String, IList<double>> oldValue)

        {
            if (parameters == null) throw new ArgumentNullException("parameters");
            if (startIndex > endIndex || startIndex < 0 || endIndex >= qb.Close.Count)
            {
                throw new ArgumentException(string.Format("startIndex: {0}, endIndex: {1}, list.Count: {2}", startIndex, endIndex, qb.Close.Count));
            }

            // All three public lists must be present and non-empty. The private EMA lists are not
            // checked here, so a missing one fails in the lookups below.
            if (oldValue == null
                || !oldValue.ContainsKey(KEY_DIF) || oldValue[KEY_DIF] == null || oldValue[KEY_DIF].Count < 1
                || !oldValue.ContainsKey(KEY_DEM) || oldValue[KEY_DEM] == null || oldValue[KEY_DEM].Count < 1
                || !oldValue.ContainsKey(KEY_OSC) || oldValue[KEY_OSC] == null || oldValue[KEY_OSC].Count < 1)
                throw new ArgumentException("oldValue");

            // Values are truncated to int, and a missing key fails in the lookup.
            var shortParam = (int)parameters[PARAM_SHORT];
            var longParam = (int)parameters[PARAM_LONG];
            var mParam = (int)parameters[PARAM_M];

            var oldDif = oldValue[KEY_DIF];
            var oldDem = oldValue[KEY_DEM];
            var oldOsc = oldValue[KEY_OSC];

            /** 1、通过每日收盘价及12与26的指数平滑移动平均线，计算出最近的12日指数技术移动平均EMA和最近26日指数平滑移动平均线EMA。 
                  其中，26日指数平滑移动平均线为慢速移动，参数12日为快速移动，参数。首次计算12日指数平滑移动平均线EMA和26日指数平滑移动平均线EMA时，
                  第一个EMA值为当天的收盘价，以后每日EMA的值为前1日EMA的值*11/13+当日收盘价*2/13，以及前1日EMA的值*25/27+当日收盘价*2/27。 */
            var shortEma = oldValue[PRIVATE_EMA_SHORT];
            // EMA Update changes the stored list in place and returns that same list.
            // shortEmaResult and the list in oldValue are therefore one object, now recomputed at
            // its last element and extended to endIndex.
            var shortEmaResult = new EMAIndicatorCompute().Update(qb, startIndex, endIndex,
                new Dictionary<string, double>() { { EMAIndicatorCompute.PARAM_DAY, shortParam } },
                new Dictionary<String, IList<double>>() { { EMAIndicatorCompute.KEY_EMA, shortEma } })[EMAIndicatorCompute.KEY_EMA];

            // The long EMA is extended over the same range, so both lists stay index-aligned.
            var longEma = oldValue[PRIVATE_EMA_LONG];
            var longEmaResult = new EMAIndicatorCompute().Update(qb, startIndex, endIndex,
                new Dictionary<string, double>() { { EMAIndicatorCompute.PARAM_DAY, longParam } },
                new Dictionary<String, IList<double>>() { { EMAIndicatorCompute.KEY_EMA, longEma } })[EMAIndicatorCompute.KEY_EMA];

            /** 2、求离差植DIF 
                求出12日EMA与26日EMA的差离值(DIF)。其计算公式为： 
                DIFF值=今日EMA（12）－今日EMA（26）或者：DIF= EMA（12）-EMA（26） 请注意：正负差离值（DIF）的大小，与观察的起始点有关，但不影响';HistogramIndexed-Volume_DIFF-$10003'曲线的客观形态。
                *但移动平均线时，起点的位置越往前移，EMA（12）和EMA（26）的数值就越趋于一致，正负差离值（DIF）就越趋近于0轴线，但是红绿柱状线（BAR）的长度并不会变得越长，
                所以两条移动平均线的起始点要统一。为了避免移动平均线发出错误的买卖信号，在实际运用中，应用于证券交易时，一般以半年或者半年以上为起始点。 */
            var dif = oldDif;
            // Only the last stored DIF is recomputed here; new positions are appended further
            // down.
            int difIndex = dif.Count - 1;
            // Element i of each EMA list matches close startIndex + i, so both EMA lists and DIF
            // share indices.
            dif[difIndex] = shortEmaResult[difIndex] - longEmaResult[difIndex];

            //MACD使用了两次ema，那么用alldif再ema一次，这里需要计算整体的数据，然后取出前面的;
            var quoteDif = new QuoteBasic(qb.Symbol, qb.Interval);
            // DIF is wrapped as a close series so EMAIndicatorCompute can average it. At this
            // point it holds only the previously stored positions.
            quoteDif.Close.AddRange(dif);

            // After Compute, this is the very list stored under the DEM key, because both keys
            // were given one list.
            var oldEma = oldValue[PRIVATE_EMA_DIF];
            // The whole-series Update over quoteDif recomputes the stored DIF EMA at its last
            // element and extends it only where it is shorter than DIF.
            var emaResult = new EMAIndicatorCompute().Update(quoteDif,
                new Dictionary<string, double>() { { EMAIndicatorCompute.PARAM_DAY, mParam } },
                new Dictionary<String, IList<double>>() { { EMAIndicatorCompute.KEY_EMA, oldEma } })[EMAIndicatorCompute.KEY_EMA];

            /** 3、求DIF的9日EMA 
                根据离差值计算其9日的EMA，即离差平均值，是所求的DEM值。为了不与指标原名相混淆，此值又名为DEA或DEM。 */
            var dem = oldValue[KEY_DEM];
            // Copies the refreshed DIF EMA value into DEM at the same position.
            dem[difIndex] = emaResult[difIndex];

            /** 4、用DIF减去DEM，得出的柱状图就是MACD */
            var osc = oldOsc;
            // OSC at the last stored position is refreshed from the new DIF and DEM values.
            osc[difIndex] = dif[difIndex] - dem[difIndex];

            //更新缓存
            oldValue[PRIVATE_EMA_SHORT] = shortEmaResult;
            // The EMA lists written back are the same objects that were extended above.
            oldValue[PRIVATE_EMA_LONG] = longEmaResult;
            oldValue[PRIVATE_EMA_DIF] = emaResult;

            // Number of closes in the requested range; it exceeds DIF's length only when closes
            // have been added since the stored result.
            int updataMinCount = (endIndex - startIndex + 1);
            // Example: DIF stored for 5 closes from start 0, then Update over 0..6. The EMAs are
            // rewritten at 4 and grow to 7 values, and DIF[4] is rewritten. Since 7 > 5, DIF and
            // OSC gain positions 5 and 6, and DEM is recomputed over 7 values.
            if (updataMinCount > dif.Count)
            {
                // Adds one DIF value for each EMA position beyond the old end, and mirrors it into
                // quoteDif so the DEM average covers it.
                for (int i = difIndex + 1; i < shortEmaResult.Count; i++)
                {
                    var itemDif = shortEmaResult[i] - longEmaResult[i];
                    dif.Add(itemDif);
                    quoteDif.Close.Add(itemDif);
                }

                // DEM is rebuilt by a full Compute over every DIF value and stored as a new list
                // under the DEM key; the list under the private DIF EMA key is not replaced here.
                dem = oldValue[KEY_DEM] = new EMAIndicatorCompute().Compute(quoteDif,
                            new Dictionary<string, double>() { { EMAIndicatorCompute.PARAM_DAY, mParam } })[EMAIndicatorCompute.KEY_EMA];

                // OSC gets values only for the new positions; earlier ones stay as they are.
                for (int i = difIndex + 1; i < dem.Count; i++)
                {
                    osc.Add(dif[i] - dem[i]);
                }
            }

            // The same dictionary the caller passed in.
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

            return ComputeInternal(qb, 0, qb.Close.Count - 1, parameters);
        }

        private IDictionary<string, IList<double>> ComputeInternal(IQuoteBasic qb, int startIndex, int endIndex, IDictionary<string, double> parameters)
        {
            if (parameters == null) throw new ArgumentNullException("parameters");
            // Same range rules as the EMA: inclusive, and inside the close list.
            if (startIndex > endIndex || startIndex < 0 || endIndex >= qb.Close.Count)
            {
                throw new ArgumentException(string.Format("startIndex: {0}, endIndex: {1}, list.Count: {2}", startIndex, endIndex, qb.Close.Count));
            }

            var retList = new Dictionary<String, IList<double>>();

            var shortParam = (int)parameters[PARAM_SHORT];
            var longParam = (int)parameters[PARAM_LONG];
            var mParam = (int)parameters[PARAM_M];

            // Zero periods are allowed; only negative ones are refused.
            if (shortParam < 0 || longParam < 0 || mParam < 0)
            {
                throw new ArgumentException(string.Format("parameters(Short: {0}, Long:{1}, M:{2}) should >= 0.", shortParam, longParam, mParam));
            }


            /** 1、通过每日收盘价及12与26的指数平滑移动平均线，计算出最近的12日指数技术移动平均EMA和最近26日指数平滑移动平均线EMA。 
                其中，26日指数平滑移动平均线为慢速移动，参数12日为快速移动，参数。首次计算12日指数平滑移动平均线EMA和26日指数平滑移动平均线EMA时，
                第一个EMA值为当天的收盘价，以后每日EMA的值为前1日EMA的值*11/13+当日收盘价*2/13，以及前1日EMA的值*25/27+当日收盘价*2/27。 */
            var shortEma = new EMAIndicatorCompute().Compute(qb, startIndex, endIndex, new Dictionary<String, double>() { { EMAIndicatorCompute.PARAM_DAY, shortParam } })[EMAIndicatorCompute.KEY_EMA];
            // Both EMAs cover the same range, so they have equal length and index i refers to
            // close startIndex + i.
            var longEma = new EMAIndicatorCompute().Compute(qb, startIndex, endIndex, new Dictionary<String, double>() { { EMAIndicatorCompute.PARAM_DAY, longParam } })[EMAIndicatorCompute.KEY_EMA];

            /** 2、求离差植DIF 
                求出12日EMA与26日EMA的差离值(DIF)。其计算公式为： 
                DIFF值=今日EMA（12）－今日EMA（26）或者：DIF= EMA（12）-EMA（26） 请注意：正负差离值（DIF）的大小，与观察的起始点有关，但不影响';HistogramIndexed-Volume_DIFF-$10003'曲线的客观形态。
                *但移动平均线时，起点的位置越往前移，EMA（12）和EMA（26）的数值就越趋于一致，正负差离值（DIF）就越趋近于0轴线，但是红绿柱状线（BAR）的长度并不会变得越长，
                所以两条移动平均线的起始点要统一。为了避免移动平均线发出错误的买卖信号，在实际运用中，应用于证券交易时，一般以半年或者半年以上为起始点。 */
            List<double> dif = new List<double>();
            // DIF is taken element by element from the two aligned EMA lists.
            for (int i = 0; i < shortEma.Count; i++)
            {
                dif.Add((shortEma[i] - longEma[i]));
            }
            retList.Add(KEY_DIF, dif);

            //MACD使用了两次ema，那么用alldif再ema一次;
            var quoteDif = new QuoteBasic(qb.Symbol, qb.Interval);
            // DIF becomes the close series of a new quote carrying the source's symbol and
            // interval, so it can be averaged with period M.
            quoteDif.Close.AddRange(dif);

            /** 3、求DIF的9日EMA 
                 根据离差值计算其9日的EMA，即离差平均值，是所求的DEM值。为了不与指标原名相混淆，此值又名为DEA或DEM。 */
            var emaDemDif = new EMAIndicatorCompute().Compute(quoteDif, new Dictionary<string, double>() { { EMAIndicatorCompute.PARAM_DAY, mParam } })[EMAIndicatorCompute.KEY_EMA];

            // DEM and the private DIF EMA key refer to one list object, so changing one changes
            // the other.
            retList.Add(KEY_DEM, emaDemDif);
            retList.Add(PRIVATE_EMA_DIF, emaDemDif); //放到最后一个槽里面存储起来
            // The short and long EMA lists are stored so Update can continue them.
            retList.Add(PRIVATE_EMA_SHORT, shortEma); //放到最后一个槽里面存储起来
            retList.Add(PRIVATE_EMA_LONG, longEma); //放到最后一个槽里面存储起来

            /** 4、用DIF减去DEM，得出的柱状图就是MACD */
            var retList2 = new List<double>();
            // Example with Short 1, Long 3 and M 3 over closes [10, 12, 14]: short EMA [10, 12,
            // 14], long EMA [10, 11, 12.5], DIF [0, 1, 1.5], DEM [0, 0.5, 1.0], OSC [0, 0.5, 0.5].
            for (int i = 0; i < emaDemDif.Count; i++)
            {
                retList2.Add(dif[i] - emaDemDif[i]);
            }
            retList.Add(KEY_OSC, retList2);

            // The result holds six keys: three public ones and three kept for Update.
            return retList;
        }
    }
}
