/*
 * Turns quote series and computed technical indicators into CombinedData for the charting library,
 * and derives legend labels and colors. GetSourceChartDataByChartType must run first: it rebuilds
 * the x-axis label list from quote times, and every other builder passes that list from GetXVals
 * to its data objects, so calls made earlier pass null labels. Each indicator builder reads
 * parameter sets from the store, registers one compute object per set with the quote extension,
 * computes it, and turns the named result series into line or bar datasets colored from resources.
 * The overlay builder and MergeCombinedData stack datasets from several results into one chart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static LogInterface.Logs;
using LogInterface;
using PortableTechnicalAnalysis;
using Android.Content;
using Com.Github.Mikephil.Charting.Data;
using PortableCSharpLib;
using Android.Graphics;
using Com.Github.Mikephil.Charting.Interfaces.Datasets;
using TraderMobilePortableLib.Indicator.Model;
using TraderMobilePortableLib;
using TraderMobilePortableLib.Indicator.Interface;
using TraderMobilePortableLib.Interface;


namespace TraderMobileDroid.Helper
{
    public class ChartDataViewModel : IChartDataViewModel
    {
        /// <summary>
        /// Shared by all instances; used for debug counts and for fatal errors in the overlay
        /// builder.
        /// </summary>
        private static ILogger _logger = LogFactory.GetLogger<ChartDataViewModel>();

        private Context _context;
        private IIndicatorParamStore _indicatorParameterStore;
        private IQuoteBasicExt _quoteBasicExt;
        /// <summary>
        /// X-axis labels shared by every dataset built here: one formatted time per quote, then
        /// ExtraNumbers empty strings. Null until CreateOrUpdaeXAxisVals runs, and replaced whole
        /// on each call.
        /// </summary>
        private IList<string> _xValsList;
        /// <summary>
        /// Only ExtraNumbers is read, to pad the x axis past the last quote.
        /// </summary>
        private IChartConfig _chartConfig;

        /// <summary>
        /// Only stores the collaborators. No labels exist yet, so GetSourceChartDataByChartType
        /// must be called before any indicator builder.
        /// </summary>
        public ChartDataViewModel(Context context, IQuoteBasicExt qbe, IIndicatorParamStore ips,IChartConfig cc)
        {
            _quoteBasicExt = qbe;
            _indicatorParameterStore = ips;
            _context = context;
            _chartConfig = cc;
        }

        #region source indicator chart

        /// <summary>
        /// Builds one line per PSY parameter set. Set i is registered and computed as "PSY"+i, so
        /// with two sets the quote extension holds "PSY0" and "PSY1", and the lines take the first
        /// two colors in order.
        /// </summary>
        public CombinedData GetPSYIndicatorChartData(string chartType)
        {
            var lines = new List<ILineDataSet>();
            var psyParams = _indicatorParameterStore.GetCurrentParameters("PSY");
            // Indexed by parameter-set position, so the number of sets must not exceed these three
            // colors.
            var colorIds = new int[] { Resource.Color.indicator_psy_color_1, 
                Resource.Color.indicator_psy_color_2, Resource.Color.indicator_psy_color_3 };
            for (int i = 0; i < psyParams.Count; i++)
            {
                var psy = new PSYIndicatorCompute();
                var indicatorName = "PSY" + i;
                // The compute object is registered under chartType and this name, and the next
                // call computes it by the same pair, so the two must match.
                _quoteBasicExt.AddIndicator(chartType, indicatorName, psy);
                var psyCompute = _quoteBasicExt.ComputeIndicator(chartType, indicatorName, psyParams[i]);
                // A null result for any set drops the whole chart, including lines already built
                // for earlier sets.
                if (psyCompute == null)
                    return null;
                // The result maps series names to values; PSY's series is read by the key "PSY".
                var psyLineData = ConvertToLineDataSet(psyCompute["PSY"], _context.Resources.GetColor(colorIds[i]));
                lines.Add(psyLineData);
            }

            // Both data objects get the same label list, so line point i lines up with the i-th
            // time label.
            var lineData = new LineData(GetXVals(), lines);
            var combinedData = new CombinedData(GetXVals());
            combinedData.SetData(lineData);
            return combinedData;
        }

        /// <summary>
        /// Uses only the first BOLL parameter set and draws its UP, MB and DN series as three
        /// separately colored lines.
        /// </summary>
        public CombinedData GetBOLLIndicatorChartData(string chartType)
        {
            var bollParams = _indicatorParameterStore.GetCurrentParameters("BOLL");
            var boll = new BOLLIndicatorCompute();
            var indicatorName = "BOLL";
            _quoteBasicExt.AddIndicator(chartType, indicatorName, boll);
            var bollCompute = _quoteBasicExt.ComputeIndicator(chartType, indicatorName, bollParams[0]);
            var lineDatas = new LineData(GetXVals());
            // A null result means no chart; the LineData built just above is discarded.
            if (bollCompute == null)
                return null;
            var bollUPLineData = ConvertToLineDataSet(bollCompute["UP"], _context.Resources.GetColor(Resource.Color.indicator_boll_UP));
            var bollMBLineData = ConvertToLineDataSet(bollCompute["MB"], _context.Resources.GetColor(Resource.Color.indicator_boll_MB));
            var bollDNLineData = ConvertToLineDataSet(bollCompute["DN"], _context.Resources.GetColor(Resource.Color.indicator_boll_DN));
            lineDatas.AddDataSet(bollUPLineData);
            lineDatas.AddDataSet(bollMBLineData);
            lineDatas.AddDataSet(bollDNLineData);
            var combinedData = new CombinedData(GetXVals());
            combinedData.SetData(lineDatas);
            return combinedData;
        }

        /// <summary>
        /// Same per-set scheme as PSY: set i becomes "BIAS"+i, is computed with biasParams[i] and
        /// is drawn with the i-th of the three colors.
        /// </summary>
        public CombinedData GetBIASIndicatorChartData(string chartType)
        {
            var lines = new List<ILineDataSet>();
            var biasParams = _indicatorParameterStore.GetCurrentParameters("BIAS");
            var colorIds = new int[] { Resource.Color.indicator_bias_color_1, 
                Resource.Color.indicator_bias_color_2, Resource.Color.indicator_bias_color_3 };
            for (int i = 0; i < biasParams.Count; i++)
            {
                var indicatorName = "BIAS" + i;
                var bias = new BIASIndicatorCompute();
                _quoteBasicExt.AddIndicator(chartType, indicatorName, bias);
                var biasCompute = _quoteBasicExt.ComputeIndicator(chartType, indicatorName, biasParams[i]);
                // Any null computation returns null for the whole BIAS chart.
                if (biasCompute == null)
                    return null;
                var biasLineData = ConvertToLineDataSet(biasCompute["BIAS"], _context.Resources.GetColor(colorIds[i]));
                lines.Add(biasLineData);
            }

            var lineData = new LineData(GetXVals(), lines);
            var combinedData = new CombinedData(GetXVals());
            combinedData.SetData(lineData);
            return combinedData;
        }

        /// <summary>
        /// RSI follows the same per-set scheme, with names "RSI0", "RSI1" and so on, reading the
        /// "RSI" series of each result.
        /// </summary>
        public CombinedData GetRSIIndicatorChartData(string chartType)
        {
            var lines = new List<ILineDataSet>();
            var rsiParams = _indicatorParameterStore.GetCurrentParameters("RSI");
            var colorIds = new int[] { Resource.Color.indicator_rsi_color_1, 
                Resource.Color.indicator_rsi_color_2, Resource.Color.indicator_rsi_color_3 };
            for (int i = 0; i < rsiParams.Count; i++)
            {
                var rsi = new RSIIndicatorCompute();
                var indicatorName = "RSI" + i;
                _quoteBasicExt.AddIndicator(chartType, indicatorName, rsi);
                var rsiCompute = _quoteBasicExt.ComputeIndicator(chartType, indicatorName, rsiParams[i]);
                // Any null computation drops the lines already built and returns null.
                if (rsiCompute == null)
                    return null;
                var rsiLineData = ConvertToLineDataSet(rsiCompute["RSI"], _context.Resources.GetColor(colorIds[i]));
                lines.Add(rsiLineData);
            }

            var lineData = new LineData(GetXVals(), lines);
            var combinedData = new CombinedData(GetXVals());
            combinedData.SetData(lineData);
            return combinedData;
        }

        /// <summary>
        /// Uses the first MACD parameter set only. DIF and DEM become lines and OSC becomes bars;
        /// setting both layers on one CombinedData draws the bars and lines in the same chart.
        /// </summary>
        public CombinedData GetMACDIndicatorChartData(string chartType)
        {
            var macdParams = _indicatorParameterStore.GetCurrentParameters("MACD");
            var macd = new MACDIndicatorCompute();
            var indicatorName = "MACD";
            _quoteBasicExt.AddIndicator(chartType, indicatorName, macd);
            var macdCompute = _quoteBasicExt.ComputeIndicator(chartType, indicatorName, macdParams[0]);
            var lineDatas = new LineData(GetXVals());
            var barDatas = new BarData(GetXVals());
            // A null result returns no chart; the empty line and bar data above are discarded.
            if (macdCompute == null)
                return null;
            var difLineData = ConvertToLineDataSet(macdCompute["DIF"], _context.Resources.GetColor(Resource.Color.indicator_macd_DIF));
            var demLineData = ConvertToLineDataSet(macdCompute["DEM"], _context.Resources.GetColor(Resource.Color.indicator_macd_DEM));
            var oscBarData = ConvertToBarDataSet(macdCompute["OSC"], _context.Resources.GetColor(Resource.Color.indicator_macd_OSC));
            lineDatas.AddDataSet(difLineData);
            lineDatas.AddDataSet(demLineData);
            barDatas.AddDataSet(oscBarData);
            var combinedData = new CombinedData(GetXVals());
            combinedData.SetData(lineDatas);
            combinedData.SetData(barDatas);
            return combinedData;
        }
        #endregion
        /// <summary>
        /// EMA per-set builder: set i is registered as "EMA"+i for this chartType and its "EMA"
        /// series takes the i-th color.
        /// </summary>
        public CombinedData GetEMAIndicatorChartData(string chartType)
        {
            var lines = new List<ILineDataSet>();
            var emaParams = _indicatorParameterStore.GetCurrentParameters("EMA");
            var colorIds = new int[] { Resource.Color.indicator_ema_color_1, 
                Resource.Color.indicator_ema_color_2, Resource.Color.indicator_ema_color_3 };
            for (int i = 0; i < emaParams.Count; i++)
            {
                var indicatorName = "EMA" + i;
                var ema = new EMAIndicatorCompute();
                _quoteBasicExt.AddIndicator(chartType, indicatorName, ema);
                var emaCompute = _quoteBasicExt.ComputeIndicator(chartType, indicatorName, emaParams[i]);
                if (emaCompute == null)
                    return null;
                var emaLineData = ConvertToLineDataSet(emaCompute["EMA"], _context.Resources.GetColor(colorIds[i]));
                lines.Add(emaLineData);
            }

            var lineData = new LineData(GetXVals(), lines);
            var combinedData = new CombinedData(GetXVals());
            combinedData.SetData(lineData);
            return combinedData;
        }
        /// <summary>
        /// MA per-set builder: set i is registered as "MA"+i for this chartType and its "MA" series
        /// takes the i-th color.
        /// </summary>
        public CombinedData GetMAIndicatorChartData(string chartType)
        {
            var lines = new List<ILineDataSet>();
            var maParams = _indicatorParameterStore.GetCurrentParameters("MA");
            var colorIds = new int[] { Resource.Color.indicator_ma_color_1, 
                Resource.Color.indicator_ma_color_2, Resource.Color.indicator_ma_color_3 };
            for (int i = 0; i < maParams.Count; i++)
            {
                var indicatorName = "MA" + i;
                var ma = new MAIndicatorCompute();
                _quoteBasicExt.AddIndicator(chartType, indicatorName, ma);
                var maCompute = _quoteBasicExt.ComputeIndicator(chartType, indicatorName, maParams[i]);
                if (maCompute == null)
                    return null;
                var maLineData = ConvertToLineDataSet(maCompute["MA"], _context.Resources.GetColor(colorIds[i]));
                lines.Add(maLineData);
            }

            var lineData = new LineData(GetXVals(), lines);
            var combinedData = new CombinedData(GetXVals());
            combinedData.SetData(lineData);
            return combinedData;
        }

        /// <summary>
        /// Stacks the line datasets of the named overlays into one CombinedData. Names other than
        /// MA, EMA and BOLL are ignored. A builder that throws is logged as fatal and skipped, and
        /// one that returns null adds nothing. Example: ["MA","BOLL"] with two MA sets yields lines
        /// MA0, MA1, then UP, MB, DN. Only line data is gathered.
        /// </summary>
        public CombinedData GetOverlayIndicatorChartData(IList<string> overlayIndicators, string chartType)
        {
            // Starts with the shared labels and no layers; if no overlay produces data, this empty
            // result is returned rather than null.
            var result = new CombinedData(GetXVals());
            foreach (var indicator in overlayIndicators)
            {
                CombinedData temp = null;
                try
                {
                    switch (indicator)
                    {
                        case "MA":
                            temp = GetMAIndicatorChartData(chartType);
                            break;
                        case "EMA":
                            temp = GetEMAIndicatorChartData(chartType);
                            break;
                        case "BOLL":
                            temp = GetBOLLIndicatorChartData(chartType);
                            break;
                    }
                }
                catch (Exception e)
                {
                    _logger.Fatal(e, "Get{0}IndicatorChartData error", indicator);
                }

                if (temp != null)
                {
                    // The first successful overlay's LineData is adopted as is; later overlays
                    // have their datasets appended to it.
                    if (result.LineData == null)
                    {
                        result.SetData(temp.LineData);
                    }
                    else
                    {
                        if (temp.LineData != null && temp.LineData.DataSetCount > 0)
                        {
                            foreach (Java.Lang.Object item in temp.LineData.DataSets)
                            {
                                result.LineData.AddDataSet(item);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Rebuilds the shared x labels from data and then draws the quotes. K_LINE gives candles
        /// from high, low, open and close, and TIMELINE gives one line of closes. Any other
        /// chartType returns CombinedData with labels but no layer. A null data argument throws
        /// ArgumentNullException.
        /// </summary>
        public CombinedData GetSourceChartDataByChartType(IQuoteBasic data, int chartType)
        {
            if (data == null) throw new ArgumentNullException();
            // Must come before GetXVals so that the datasets built below use labels for this data.
            CreateOrUpdaeXAxisVals(data);
            var combinedData = new CombinedData(GetXVals());
            switch (chartType)
            {
                case (int)FragmentType.K_LINE: //k line
                    var candleDataSet = ConvertToCandleDataSet(data, _context.Resources.GetColor(Resource.Color.kline_increase), _context.Resources.GetColor(Resource.Color.kline_decrease)
                        , _context.Resources.GetColor(Resource.Color.kline_neutral));
                    var candleData = new CandleData(GetXVals(), candleDataSet);
                    combinedData.SetData(candleData);
                    break;
                case (int)FragmentType.TIMELINE: //timeline
                    // The timeline uses a fixed color literal rather than a resource, at the
                    // default full alpha.
                    var dataset = ConvertToLineDataSet(data, 0xFF0000);
                    var lineData = new LineData(GetXVals(), dataset);
                    combinedData.SetData(lineData);
                    break;
            }
            return combinedData;
        }

        /// <summary>
        /// Adds one CandleEntry per quote at x index i, with high, low, open and close in the
        /// constructor's order. Shadows take the candle's own color and rising candles are filled.
        /// With N quotes the set has N entries while the labels number N plus ExtraNumbers, which
        /// leaves empty slots on the right.
        /// </summary>
        private CandleDataSet ConvertToCandleDataSet(IQuoteBasic data, int incraseColor = 0xFF0000, int decreaseColor = 0x00FF00, int neutralColor = 0xFF0000, int alpha = 255)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            var list = new List<CandleEntry>();
            for (int i = 0; i < data.Count; i++)
            {
                var entry = new CandleEntry(i, (float)data.High[i], (float)data.Low[i],
                    (float)data.Open[i], (float)data.Close[i]);
                list.Add(entry);
            }
            var candleDataSet = new CandleDataSet(list, "");
            _logger.Debug("candle data count: {0}", list.Count);
            candleDataSet.IncreasingColor = incraseColor;
            candleDataSet.DecreasingColor = decreaseColor;
            candleDataSet.NeutralColor = neutralColor;
            candleDataSet.ShadowColorSameAsCandle = true;
            candleDataSet.IncreasingPaintStyle = Paint.Style.Fill;
            candleDataSet.SetDrawValues(false);

            return candleDataSet;
        }

        /// <summary>
        /// Charts only the close prices, with point i at x index i. Value labels and point circles
        /// are off and the line is drawn cubic.
        /// </summary>
        private LineDataSet ConvertToLineDataSet(IQuoteBasic data, int color = 0xFF0000, int alpha = 255)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            IList<Entry> vals = new List<Entry>();
            for (int i = 0; i < data.Count; i++)
            {
                var entry = new Entry((float)data.Close[i], i);
                vals.Add(entry);
            }
            var dataset = new LineDataSet(vals, "");
            dataset.SetColor(color, alpha);
            dataset.SetDrawValues(false);
            dataset.SetDrawCircleHole(false);
            dataset.SetDrawCircles(false);
            dataset.SetDrawCubic(true);
            return dataset;
        }
        /// <summary>
        /// Same styling for one computed series. Series index i maps to label i, so the series
        /// lines up with the quotes by position.
        /// </summary>
        private LineDataSet ConvertToLineDataSet(IList<double> data, int color = 0xFF0000, int alpha = 255)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            IList<Entry> vals = new List<Entry>();
            for (int i = 0; i < data.Count; i++)
            {
                vals.Add(new Entry((float)data[i], i));
            }
            var dataset = new LineDataSet(vals, "");
            dataset.SetColor(color, alpha);
            dataset.SetDrawValues(false);
            dataset.SetDrawCircleHole(false);
            dataset.SetDrawCircles(false);
            dataset.SetDrawCubic(true);
            return dataset;
        }

        /// <summary>
        /// Bar variant, used for MACD's OSC series. Bar i sits at x index i, and value labels are
        /// off.
        /// </summary>
        private BarDataSet ConvertToBarDataSet(IList<double> data, int color = 0xFF0000, int alpha = 255)
        {
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }
            IList<BarEntry> vals = new List<BarEntry>();
            for (int i = 0; i < data.Count; i++)
            {
                vals.Add(new BarEntry((float)data[i], i));
            }
            var dataset = new BarDataSet(vals, "");
            dataset.SetColor(color, alpha);
            dataset.SetDrawValues(false);
            return dataset;
        }

        /// <summary>
        /// Formats each quote time by the quote interval and then appends ExtraNumbers empty
        /// labels. Example: 100 quotes and ExtraNumbers 5 give 105 labels, the last five blank,
        /// which leaves room to the right of the last bar.
        /// </summary>
        private void CreateOrUpdaeXAxisVals(IQuoteBasic quoteBasic)
        {
            List<string> result = (from t in quoteBasic.Time select FormatDateTime(quoteBasic.Interval, t)).ToList();
            for (int i = 0; i < _chartConfig.ExtraNumbers; i++)
            {
                result.Add(string.Empty);
            }

            _logger.Debug("x axis count: {0}", result.Count);
            _xValsList = result;
        }

        /// <summary>
        /// Returns the list from the last CreateOrUpdaeXAxisVals call, or null if it has not run.
        /// </summary>
        public IList<string> GetXVals()
        {
            return _xValsList;
        }

        /// <summary>
        /// Picks a label format by interval, with inclusive thresholds 24*60*60, 60*60 and 60. For
        /// example, 86400 gives "yyyy-MM-dd", 3600 gives "MM-dd HH", 300 gives "MM-dd HH:mm" and 30
        /// gives "HH:mm:ss".
        /// </summary>
        private string FormatDateTime(int interval, long time)
        {
            DateTime date;
            // Intervals above 300 format time minus 1; 300 itself and shorter intervals use time
            // unchanged. Either way the date is then converted to local time.
            if (interval > 300) //day + week + month
            {
                date = (time - 1).GetUTCFromUnixTime().ToLocalTime();
            }
            else
            {
                date = time.GetUTCFromUnixTime().ToLocalTime();
            }
            string format = string.Empty;
            if (interval >= 1 * 24 * 60 * 60)
            {
                format = "yyyy-MM-dd";
            }
            else if (interval >= 1 * 60 * 60)
            {
                format = "MM-dd HH";
            }
            else if (interval >= 1 * 60)
            {
                format = "MM-dd HH:mm";
            }
            else
            {
                format = "HH:mm:ss";
            }
            return date.ToString(format);
        }

        /// <summary>
        /// Merges another into one and returns one itself, changed. For each of the line, bar,
        /// candle and bubble layers, one adopts another's layer object when it has none; otherwise
        /// another's datasets are appended to one's list. A layer missing from another leaves one's
        /// layer unchanged. Either argument being null throws ArgumentNullException.
        /// </summary>
        public static CombinedData MergeCombinedData(CombinedData one, CombinedData another)
        {
            if (one == null || another == null)
            {
                throw new ArgumentNullException();
            }
            var result = one;
            //LineData
            if (one.LineData == null && another.LineData != null)
            {
                one.SetData(another.LineData);
            }
            else if (another.LineData != null && another.LineData.DataSetCount > 0)
            {
                foreach (var item in another.LineData.DataSets)
                {
                    one.LineData.DataSets.Add(item);
                }
            }
            //BarData
            if (one.BarData == null && another.BarData != null)
            {
                one.SetData(another.BarData);
            }
            else if (another.BarData != null && another.BarData.DataSetCount > 0)
            {
                foreach (var item in another.BarData.DataSets)
                {
                    one.BarData.DataSets.Add(item);
                }
            }
            //CandleData
            if (one.CandleData == null && another.CandleData != null)
            {
                one.SetData(another.CandleData);
            }
            else if (another.CandleData != null && another.CandleData.DataSetCount > 0)
            {
                foreach (var item in another.CandleData.DataSets)
                {
                    one.CandleData.DataSets.Add(item);
                }
            }
            //BubbleData
            if (one.BubbleData == null && another.BubbleData != null)
            {
                one.SetData(another.BubbleData);
            }
            else if (another.BubbleData != null && another.BubbleData.DataSetCount > 0)
            {
                foreach (var item in another.BubbleData.DataSets)
                {
                    one.BubbleData.DataSets.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// Makes one label per entry of every parameter set, in the form "indicator-value".
        /// Example: MA sets {5} and {10} give "MA-5" and "MA-10"; a set with two entries gives two
        /// labels.
        /// </summary>
        private List<string> GetLegendLabels(string indicator)
        {
            var indicatorNames = new List<string>();
            var parameters = _indicatorParameterStore.GetCurrentParameters(indicator);
            for (int j = 0; j < parameters.Count; j++)
            {
                foreach (var entry in parameters[j])
                {
                    indicatorNames.Add(indicator + "-" + entry.Value);
                }
            }
            return indicatorNames;
        }

        /// <summary>
        /// Concatenates labels for MA, EMA, RSI, BIAS and PSY in the order given. Any other name,
        /// such as BOLL or MACD, adds nothing.
        /// </summary>
        public string[] GetLegendLabels(string[] indicators)
        {
            var result = new List<string>();
            for (int i = 0; i < indicators.Length; i++)
            {
                var indicator = indicators[i];
                switch (indicator)
                {
                    case "MA":
                    case "EMA":
                    case "RSI":
                    case "BIAS":
                    case "PSY":
                        result.AddRange(GetLegendLabels(indicators[i]));
                        break;
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Takes colors from the resource array, as many as the indicator has parameter sets, so
        /// two MA sets get the first two colors. A shorter array yields fewer colors.
        /// </summary>
        private IEnumerable<int> GetLegendColors(string indicator, int colorArrayId)
        {
            var colors = _context.Resources.GetIntArray(colorArrayId);
            return colors.Take(_indicatorParameterStore.GetCurrentParameters(indicator).Count);
        }

        /// <summary>
        /// Handles the same five indicators as the label method, in the same order, each with its
        /// own default-color array. The i-th color therefore pairs with the i-th label when every
        /// set has one entry.
        /// </summary>
        public int[] GetLegendColors(string[] indicators)
        {
            var result = new List<int>();
            for (int i = 0; i < indicators.Length; i++)
            {
                switch (indicators[i])
                {
                    case "MA":
                        result.AddRange(GetLegendColors(indicators[i], Resource.Array.indicator_ma_defaultcolors));
                        break;
                    case "EMA":
                        result.AddRange(GetLegendColors(indicators[i], Resource.Array.indicator_ema_defaultcolors));
                        break;
                    case "RSI":
                        result.AddRange(GetLegendColors(indicators[i], Resource.Array.indicator_rsi_defaultcolors));
                        break;
                    case "BIAS":
                        result.AddRange(GetLegendColors(indicators[i], Resource.Array.indicator_bias_defaultcolors));
                        break;
                    case "PSY":
                        result.AddRange(GetLegendColors(indicators[i], Resource.Array.indicator_psy_defaultcolors));
                        break;
                }
            }
            return result.ToArray();
        }
    }
}
