/*
 * Holds one price snapshot for a symbol and derives range and change percentages from it. It also
 * converts to and from a dash-separated text form for persistence, and ToString and FromString
 * must keep the same ten-field order.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace PortableTechnicalAnalysis
{
    /// <summary>
    /// 基础的价格信息。
    /// 基础价格跟行情报价不一样，不具有K线之类的属性。
    /// </summary>
    public class BasicProductInfo : IEquatable<BasicProductInfo>
    {
        public BasicProductInfo()
        {
        }

        /// <summary>
        /// Json.NET calls this constructor when deserializing, matching parameters to JSON
        /// properties by name; the parameterless one serves object initializers such as the one in
        /// FromString.
        /// </summary>
        [JsonConstructor]
        public BasicProductInfo(string symbol, long time, double yesterdayClear, double yesterdayClose, double dayOpen, double dayHigh, double dayLow, double currentPrice, double buyPrice, double sellPrice)
        {
            Symbol = symbol;
            Time = time;
            YesterdayClear = yesterdayClear;
            YesterdayClose = yesterdayClose;
            DayOpen = dayOpen;
            DayHigh = dayHigh;
            DayLow = dayLow;
            CurrentPrice = currentPrice;
            BuyPrice = buyPrice;
            SellPrice = sellPrice;
        }

        public string Symbol { get; set; }

        public long Time { get; set; }

        /// <summary>
        /// 幅差。 (最高-最低)/昨收盘 * 100%。
        /// </summary>
        public double PecentageChange
        {
            // Day range as a percentage of the previous close: high 11, low 9 and close 10 give
            // (11 - 9) / 10 * 100 = 20. Because this is double division, a zero YesterdayClose
            // yields infinity or NaN rather than an exception.
            get { return (DayHigh - DayLow) / YesterdayClose * 100; }
        }

        /// <summary>
        /// 涨幅。(最新价-昨收盘)/昨收盘 * 100%。
        /// </summary>
        public double PriceChangeRatio
        {
            // Example: a current price of 10.5 against a previous close of 10 gives 5. A zero
            // close behaves the same way as in PecentageChange.
            get { return (CurrentPrice - YesterdayClose) / YesterdayClose * 100; }
        }

        /// <summary>
        /// 涨跌额。 (最新价-昨收盘)
        /// </summary>
        public double PriceChange
        {
            get { return CurrentPrice - YesterdayClose; }
        }

        public double YesterdayClear { get; set; }

        public double YesterdayClose { get; set; }

        public double DayOpen { get; set; }

        public double DayHigh { get; set; }

        public double DayLow { get; set; }

        public double CurrentPrice { get; set; }

        public double BuyPrice { get; set; }

        public double SellPrice { get; set; }

        public override string ToString()
        {
            // Time is written as its raw long value and the doubles in their default string form,
            // which FromString reads back with long.Parse and double.Parse.
            return string.Format("{0}-{1}-{2}-{3}-{4}-{5}-{6}-{7}-{8}-{9}", Symbol, Time, YesterdayClear, YesterdayClose, DayOpen, DayHigh, DayLow, CurrentPrice, BuyPrice, SellPrice);
        }

        /// <summary>
        /// 通过字段获得BasicInfoData。
        /// 用于从持久化文件中读取。
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static BasicProductInfo FromString(string str)
        {
            var segments = str.Split('-');
            // Exactly ten segments are required; a string that splits into more or fewer pieces
            // fails here, before any parsing.
            if(segments==null || segments.Length!=10)
            {
                throw new InvalidDataException("string not valid. str: " + str);
            }

            try
            {
                return new BasicProductInfo
                {
                    Symbol = segments[0],
                    Time = long.Parse(segments[1]),
                    YesterdayClear = double.Parse(segments[2]),
                    YesterdayClose = double.Parse(segments[3]),
                    DayOpen = double.Parse(segments[4]),
                    DayHigh = double.Parse(segments[5]),
                    DayLow = double.Parse(segments[6]),
                    CurrentPrice = double.Parse(segments[7]),
                    BuyPrice = double.Parse(segments[8]),
                    SellPrice = double.Parse(segments[9])
                };
            }
            catch (Exception ex)
            {
                // Any parse failure, such as a non-numeric segment, is rewrapped so callers see
                // InvalidDataException in every failure case, with the original exception kept as
                // the inner one.
                throw new InvalidDataException("string not valid. str: " + str, ex);
            }
        }

        #region IEquatable interface

        public override int GetHashCode()
        {
            // Uses the same nine fields that Equals compares. Time is in neither, so two snapshots
            // that differ only in time are equal and hash alike.
            return BuyPrice.GetHashCode() & SellPrice.GetHashCode() & CurrentPrice.GetHashCode() & DayHigh.GetHashCode() & DayLow.GetHashCode() & DayOpen.GetHashCode() & (Symbol == null ? 0 : Symbol.GetHashCode()) & YesterdayClear.GetHashCode() & YesterdayClose.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            var item = obj as BasicProductInfo;
            // A non-null object of another type is reported as unequal, not as an error.
            if (item == null) return false;

            return Equals(item);
        }

        public bool Equals(BasicProductInfo other)
        {
            if (other == null) return false;

            // Doubles are compared with exact ==, so values that differ only by rounding are
            // unequal; Symbol uses string value equality.
            return other.BuyPrice == BuyPrice && other.SellPrice == SellPrice && other.CurrentPrice == CurrentPrice && other.DayHigh == DayHigh &&
                other.DayLow == DayLow && other.DayOpen == DayOpen && other.Symbol == Symbol && other.YesterdayClear == YesterdayClear && other.YesterdayClose == YesterdayClose;
        }
        #endregion
    }
}
