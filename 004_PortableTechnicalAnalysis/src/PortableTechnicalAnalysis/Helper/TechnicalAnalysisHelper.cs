/*
 * Builds and parses quote file names of the form symbol_interval, optionally followed by year and
 * week, with year and week taken from WeekAndYear.
 */
using System;
using System.IO;

namespace PortableTechnicalAnalysis.Helper
{
    public static class TechnicalAnalysisHelper
    {
        public static string GetWeeklyQuoteFileNameWithoutExtension(DateTime time, string symbol, int interval)
        {
            var week = WeekAndYear.GetWeekAndYear(time);
            return $"{symbol}_{interval}_{week.Year}_{week.Week}";
        }

        public static string GetYearlyQuoteFileNameWithoutExtension( DateTime time, string symbol, int interval)
        {
            // Uses the year from WeekAndYear, not time.Year, so weekly and yearly names share the
            // same year value.
            var week = WeekAndYear.GetWeekAndYear(time);
            return $"{symbol}_{interval}_{week.Year}";
        }

        public static string GetWholeQuoteFileNameWithoutExtension( DateTime time, string symbol, int interval)
        {
            return $"{symbol}_{interval}";
        }

        public static string GetSymbolFromFileNameOrQuoteId(string str)
        {
            string tmpFilename = Path.GetFileName(str);
            // The symbol is everything before the first underscore after directories are stripped.
            // For "EURUSD_60_2020", the index is 6, position is 5 and the result is "EURUSD". With
            // no underscore, or one at index 0, position is below 0 and the method throws.
            var position = tmpFilename.IndexOf('_') - 1;
            if (position < 0)
            {
                throw new System.FormatException( string.Format("文件名格式错误: {0}", str) );
            }
            return tmpFilename.Substring(0, position + 1);
        }

        /// <summary>
        /// 工具函数,用于从文件名中获取interval
        /// </summary>
        public static int GetIntervalFromFileNameOrQuoteId(string str)
        {
            string tmpStr;
            string tmpFilename = Path.GetFileName(str);
            var position1 = tmpFilename.IndexOf('_') + 1;
            if (position1 <= 0) {
                throw new System.FormatException( string.Format("文件名格式错误: {0}", str) );
            }
            // The interval ends at the next underscore or at the end of the name. For
            // "EURUSD_60_2020", position1 is 7, position2 is 8 and the substring is "60". Adjacent
            // underscores make position2 less than position1, and int.Parse throws on any
            // non-digit text.
            var position2 = tmpFilename.IndexOf('_', position1) - 1;
            if (position2 < 0) {
                tmpStr = tmpFilename.Substring(position1, tmpFilename.Length - position1);
            } else if (position2 < position1) {
                throw new System.FormatException( string.Format("文件名格式错误: {0}", str) );
            } else {
                tmpStr = tmpFilename.Substring(position1, position2 - position1 + 1);
            }
            return int.Parse(tmpStr);
        }
    }
}
