/*
 * Maps an indicator name to the app's string-array resource of parameter display names. The
 * overlay names BOLL, EMA and MA and the other names MACD, RSI, PSY, KDJ and BIAS go through
 * separate methods, and each method rejects names outside its own set.
 */
using Android.Content;
using System;


namespace TraderMobileDroid.Utils
{
    public class ChartIndicatorUtils
    {
        /// <summary>
        /// Accepts only BOLL, EMA and MA. Any other name, including one handled by the other
        /// method, throws ArgumentException instead of returning null.
        /// </summary>
        public static string[] GetOverlayIndicatorParamDisplayName(Context context, string indicatorName)
        {
            string[] array = null;
            switch (indicatorName)
            {
                case "BOLL":
                    array = context.Resources.GetStringArray(Resource.Array.indicator_conf_overlayindicator_boll_parameter);
                    break;
                case "EMA":
                    array = context.Resources.GetStringArray(Resource.Array.indicator_conf_overlayindicator_ema_parameter);
                    break;
                case "MA":
                    array = context.Resources.GetStringArray(Resource.Array.indicator_conf_overlayindicator_ma_parameter);
                    break;
                default:
                    throw new ArgumentException("indicator: " + indicatorName + " is not a overlay indicator. or no indicator parameter display name");
            }
            return array;
        }

        /// <summary>
        /// Accepts MACD, RSI, PSY, KDJ and BIAS. Overlay names such as MA throw ArgumentException,
        /// so callers must pick the method that matches the indicator's kind.
        /// </summary>
        public static string[] GetIndicatorParamDisplayName(Context context, string indicatorName)
        {
            string[] array = null;
            switch (indicatorName)
            {
                case "MACD":
                    array = context.Resources.GetStringArray(Resource.Array.indicator_conf_indicator_macd_parameter);
                    break;
                case "RSI":
                    array = context.Resources.GetStringArray(Resource.Array.indicator_conf_indicator_rsi_parameter);
                    break;
                case "PSY":
                    array = context.Resources.GetStringArray(Resource.Array.indicator_conf_indicator_psy_parameter);
                    break;
                case "KDJ":
                    array = context.Resources.GetStringArray(Resource.Array.indicator_conf_indicator_kdj_parameter);
                    break;
                case "BIAS":
                    array = context.Resources.GetStringArray(Resource.Array.indicator_conf_indicator_bias_parameter);
                    break;
                default:
                    throw new ArgumentException("indicator: " + indicatorName + " is not a indicator. or no indicator parameter display name");
            }
            return array;
        }
    }
}
