/*
 * Declares the result keys K, D and J used in the KDJ indicator's output dictionary, and reports
 * its name as "KDJ".
 */
using PortableTechnicalAnalysis;
using System;
using TraderMobilePortableLib.Indicator.Interface;

namespace TraderMobilePortableLib.Indicator.Model
{
    public partial class KDJIndicatorCompute : IIndicatorCompute
    {
        public const String KEY_K = "K";
        public const String KEY_D = "D";
        public const String KEY_J = "J";

        /// <summary>
        /// 指标名称
        /// </summary>
        public string IndicatorName
        {
            get { return "KDJ"; }
        }
    }
}
