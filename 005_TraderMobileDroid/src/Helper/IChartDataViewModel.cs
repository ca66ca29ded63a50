/*
 * Declares the chart data a view model supplies to MPAndroidChart views: CombinedData for each
 * named technical indicator, for a set of overlay indicators and for the source quote chart, plus
 * legend labels, legend colors and x-axis values.
 */
using System.Collections.Generic;
using Com.Github.Mikephil.Charting.Charts;
using PortableTechnicalAnalysis;
using Com.Github.Mikephil.Charting.Data;
using Com.Github.Mikephil.Charting.Formatter;
using Android.Graphics;
using TraderMobileDroid;
using Android.Content.Res;

namespace TraderMobileDroid.Helper
{
    public interface IChartDataViewModel
    {
        CombinedData GetPSYIndicatorChartData(string chartType);
        CombinedData GetBOLLIndicatorChartData(string chartType);
        CombinedData GetBIASIndicatorChartData(string chartType);
        CombinedData GetRSIIndicatorChartData(string chartType);
        CombinedData GetMACDIndicatorChartData(string chartType);
        CombinedData GetEMAIndicatorChartData(string chartType);
        CombinedData GetMAIndicatorChartData(string chartType);
        CombinedData GetOverlayIndicatorChartData(IList<string> overlayIndicators, string chartType);

        /// <summary>
        /// chartType is an int here, while every indicator method above takes it as a string.
        /// </summary>
        CombinedData GetSourceChartDataByChartType(IQuoteBasic data, int chartType);

        /// <summary>
        /// Both legend methods take an array of indicator names, so one array can serve for labels
        /// and colors.
        /// </summary>
        string[] GetLegendLabels(string[] indicators);

        int[] GetLegendColors(string[] indicators);

        IList<string> GetXVals();
    }
}
