/*
 * Defines the raw captured records and the combined record built from them. CalendarData holds one
 * indicator release with separate flags that mark which values are real. CalendarDataAndEvent
 * flattens either a CalendarData or a CalendarEvent into one record: it turns the country name
 * into a country id and a product id through static lookup tables, and turns the flags into
 * nullable values. Static helpers translate ids and names between English and Chinese forms and
 * return an empty string for unknown keys. Equality and ordering of the combined record use Time
 * first and then Description.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NewsAndCalendarCapture.DataType
{
    /// <summary>
    /// With OptOut every public property is serialized, including the Has* and IsPublish flags that
    /// give meaning to the plain double values.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class CalendarData
    {
        public long Time { set; get; }

        /// <summary>
        /// US ,Unite States
        /// </summary>
		public string Country { set; get; }

        /// <summary>
        /// Core PPI. PPI
        /// </summary>
		public string Indicator { set; get; }

        /// <summary>
        /// -0.6 ; this value has sign, can be negative only this one is allowed
        /// </summary>
		public double BeforeValue { set; get; }
		/// <summary>
		/// Marks BeforeValue as real data; the CalendarDataAndEvent constructor copies BeforeValue
		/// only when this is true, so a 0 with the flag false becomes null there.
		/// </summary>
		public bool HasBeforeValue { set; get; }


        /// <summary>
        /// -0.1; this value has sign;can be negative only this one is allowed
        /// </summary>
		public double PredictValue { set; get; }
		/// <summary>
		/// Works like HasBeforeValue: PredictValue is copied into the combined record only when
		/// this flag is true.
		/// </summary>
		public bool HasPredictValue { set; get; }

		/// <summary>
		///	-0.1; this value has sign;can be negative only this one is allowed
		/// </summary>
		public double PublishValue { set; get; }
        /// <summary>
        /// Controls whether PublishValue is copied into the combined record. Calendar's published
        /// count also stops at the first entry where this is false.
        /// </summary>
        public bool IsPublish { get; set; }

        /// <summary>
        /// Copied unchanged into CalendarDataAndEvent.Impact.
        /// </summary>
        public int Impace { set; get; }

        /// <summary>
        /// Copied by reference into CalendarDataAndEvent.PositiveProductIds; Decrease goes to
        /// NegativeProductIds in the same way.
        /// </summary>
        public String[] Increase { set; get; }

        public String[] Decrease { set; get; }
    }

    //加工用的
    [JsonObject(MemberSerialization.OptOut)]
    public class CalendarDataAndEvent : IEquatable<CalendarDataAndEvent>, IComparable<CalendarDataAndEvent>, IComparable
    {

        /// <summary>
        /// Maps unit ids to Chinese display names; the keys are the same ids that
        /// _dictUnitNameToUnitId produces.
        /// </summary>
        private static Dictionary<string, string> _dictUnitIdToChineseUnitName = new Dictionary<string, string>()
        {
            { "%","%"},
            { "RMB","元"},{ "HKD","港元"},
            {"AUD","澳元"},{"CAD","加元"},{"USD","美元"},{"EUR","欧元"},{"JPY","日元"},{"GBP","英镑"},{"NZD","纽元"},
            {"CHF","瑞郎"},{"SGD","新币"},{"barral","桶"},{"cubicfoot","立方英尺"},{"person","人"},{"piece","件"},
            {"household","户"},{"hour","小时"}
        };

        /// <summary>
        /// Maps unit ids to English display names; every value equals its key.
        /// </summary>
        private static Dictionary<string, string> _dictUnitIdToEnglishUnitName = new Dictionary<string, string>()
        {
            { "%","%"},
            { "HKD","HKD"},{ "RMB","RMB"},
            {"AUD","AUD"},{"CAD","CAD"},{"USD","USD"},{"EUR","EUR"},{"JPY","JPY"},{"GBP","GBP"},{"NZD","NZD"},
            {"CHF","CHF"},{"SGD","SGD"},{"barral","barral"},{"cubicfoot","cubicfoot"},{"person","person"},{"piece","piece"},
            {"household","household"},{"hour","hour"}
        };

        /// <summary>
        /// Reverse unit lookup that accepts either an id or a Chinese name. Two different Chinese
        /// names both map to SGD, so the map is many-to-one and cannot be inverted back to a single
        /// name.
        /// </summary>
        private static Dictionary<string, string> _dictUnitNameToUnitId = new Dictionary<string, string>()
        {
            {"%","%"},{"HKD","HKD"},{"RMB","RMB"},{"AUD","AUD"},{"CAD","CAD"},{"USD","USD"},
            {"EUR","EUR"},{"JPY","JPY"},{"GBP","GBP"},{"NZD","NZD"},{"CHF","CHF"},{"SGD","SGD"},
            {"barral","barral"},{"cubicfoot","cubicfoot"},{"person","person"},{"piece","piece"},
            {"household","household"},{"hour","hour"},

            {"元","RMB"},{"港元","HKD"},{"澳元","AUD"},{"加元","CAD"},{"美元","USD"},{"欧元","EUR"},
            {"日元","JPY"},{"英镑","GBP"},{"纽元","NZD"},{"瑞郎","CHF"},{"新币","SGD"},{"坡元","SGD"},
            {"桶","barral"},{"立方英尺","cubicfoot"},{"人","person"},{"件","piece"},{"户","household"},
            {"小时","hour"}
        };

        /// <summary>
        /// Country ids are lowercase single words, and every English name here equals its id.
        /// </summary>
        private static Dictionary<string, string> _dictCountryIdToEnglishCountryName = new Dictionary<string, string>()
        {
            {"china","china"},
            {"hongkong","hongkong"},
            {"taiwan","taiwan"},
            {"japan","japan"},
            {"singapore","singapore"},
            {"southkorea","southkorea"},
            {"indea","indea"},
            {"thailand","thailand"},
            {"indonesia","indonesia"},
            {"iran","iran"},
            {"iraq","iraq"},
            {"kuwait","kuwait"},
            {"saudiarabia","saudiarabia"},
            {"israel","israel"},
            {"turkey","turkey"},
            {"europeanunion","europeanunion"},
            {"germany","germany"},
            {"france","france"},
            {"spain","spain"},
            {"portugal","portugal"},
            {"italy","italy"},
            {"belgium","belgium"},
            {"sweden","sweden"},
            {"austria","austria"},
            {"greece","greece"},
            {"luxembourg","luxembourg"},
            {"ukraine","ukraine"},
            {"russia","russia"},
            {"switzerland","switzerland"},
            {"uk","uk"},
            {"usa","usa"},
            {"canada","canada"},
            {"australia","australia"},
            {"newzealand","newzealand"},
            {"southafrica","southafrica"},
            {"egypt","egypt"},
            {"libya","libya"},
            {"brazil","brazil"},
            {"argentina","argentina"},
            {"chile","chile"},
            {"venezuela","venezuela"},
            {"peru","peru"}
        };

        /// <summary>
        /// Holds the same 42 country ids as the English table, each with its Chinese display name.
        /// </summary>
        private static Dictionary<string, string> _dictCountryIdToChineseCountryName = new Dictionary<string, string>()
        {
            {"china","中国"},
            {"hongkong","香港"},
            {"taiwan","台湾"},
            {"japan","日本"},
            {"singapore","新加坡"},
            {"southkorea","韩国"},
            {"indea","印度"},
            {"thailand","泰国"},
            {"indonesia","印度尼西亚"},
            {"iran","伊朗"},
            {"iraq","伊拉克"},
            {"kuwait","科威特"},
            {"saudiarabia","沙特阿拉伯"},
            {"israel","以色列"},
            {"turkey","土耳其"},
            {"europeanunion","欧元区"},
            {"germany","德国"},
            {"france","法国"},
            {"spain","西班牙"},
            {"portugal","葡萄牙"},
            {"italy","意大利"},
            {"belgium","比利时"},
            {"sweden","瑞典"},
            {"austria","奥地利"},
            {"greece","希腊"},
            {"luxembourg","卢森堡"},
            {"ukraine","乌克兰"},
            {"russia","俄罗斯"},
            {"switzerland","瑞士"},
            {"uk","英国"},
            {"usa","美国"},
            {"canada","加拿大"},
            {"australia","澳大利亚"},
            {"newzealand","新西兰"},
            {"southafrica","南非"},
            {"egypt","埃及"},
            {"libya","利比亚"},
            {"brazil","巴西"},
            {"argentina","阿根廷"},
            {"chile","智利"},
            {"venezuela","委内瑞拉"},
            {"peru","秘鲁"}
        };

        /// <summary>
        /// Accepts either the lowercase id or the Chinese name. The default comparer is
        /// case-sensitive, so a name such as "China" finds nothing and the lookup yields an empty
        /// string.
        /// </summary>
        private static Dictionary<string, string> _dictCountryNameToCountryId = new Dictionary<string, string>()
        {
            {"china","china"},
            {"hongkong","hongkong"},
            {"taiwan","taiwan"},
            {"japan","japan"},
            {"singapore","singapore"},
            {"southkorea","southkorea"},
            {"indea","indea"},
            {"thailand","thailand"},
            {"indonesia","indonesia"},
            {"iran","iran"},
            {"iraq","iraq"},
            {"kuwait","kuwait"},
            {"saudiarabia","saudiarabia"},
            {"israel","israel"},
            {"turkey","turkey"},
            {"europeanunion","europeanunion"},
            {"germany","germany"},
            {"france","france"},
            {"spain","spain"},
            {"portugal","portugal"},
            {"italy","italy"},
            {"belgium","belgium"},
            {"sweden","sweden"},
            {"austria","austria"},
            {"greece","greece"},
            {"luxembourg","luxembourg"},
            {"ukraine","ukraine"},
            {"russia","russia"},
            {"switzerland","switzerland"},
            {"uk","uk"},
            {"usa","usa"},
            {"canada","canada"},
            {"australia","australia"},
            {"newzealand","newzealand"},
            {"southafrica","southafrica"},
            {"egypt","egypt"},
            {"libya","libya"},
            {"brazil","brazil"},
            {"argentina","argentina"},
            {"chile","chile"},
            {"venezuela","venezuela"},
            {"peru","peru"},
            {"中国","china"},
            {"香港","hongkong"},
            {"台湾","taiwan"},
            {"日本","japan"},
            {"新加坡","singapore"},
            {"韩国","southkorea"},
            {"印度","indea"},
            {"泰国","thailand"},
            {"印度尼西亚","indonesia"},
            {"伊朗","iran"},
            {"伊拉克","iraq"},
            {"科威特","kuwait"},
            {"沙特阿拉伯","saudiarabia"},
            {"以色列","israel"},
            {"土耳其","turkey"},
            {"欧元区","europeanunion"},
            {"德国","germany"},
            {"法国","france"},
            {"西班牙","spain"},
            {"葡萄牙","portugal"},
            {"意大利","italy"},
            {"比利时","belgium"},
            {"瑞典","sweden"},
            {"奥地利","austria"},
            {"希腊","greece"},
            {"卢森堡","luxembourg"},
            {"乌克兰","ukraine"},
            {"俄罗斯","russia"},
            {"瑞士","switzerland"},
            {"英国","uk"},
            {"美国","usa"},
            {"加拿大","canada"},
            {"澳大利亚","australia"},
            {"新西兰","newzealand"},
            {"南非","southafrica"},
            {"埃及","egypt"},
            {"利比亚","libya"},
            {"巴西","brazil"},
            {"阿根廷","argentina"},
            {"智利","chile"},
            {"委内瑞拉","venezuela"},
            {"秘鲁","peru"}
        };

        /// <summary>
        /// Product ids cover currencies and three commodities; every English name equals its id.
        /// </summary>
        private static Dictionary<string, string> _dictProductIdToEnglisProductName = new Dictionary<string, string>()
        {
            {"RMB","RMB"},
            {"CAD","CAD"},
            {"EUR","EUR"},
            {"GBP","GBP"},
            {"USD","USD"},
            {"JPY","JPY"},
            {"AUD","AUD"},
            {"CHF","CHF"},
            {"GOLD","GOLD"},
            {"SGD","SGD"},
            {"SILVER","SILVER"},
            {"OIL","OIL"}
        };

        /// <summary>
        /// Holds the same 12 product ids as the English table, each with a Chinese display name.
        /// </summary>
        private static Dictionary<string, string> _dictProductIdToChineseProductName = new Dictionary<string, string>()
        {
            {"RMB","人民币"},
            {"CAD","加元"},
            {"EUR","欧元"},
            {"GBP","英镑"},
            {"USD","美元"},
            {"JPY","日元"},
            {"AUD","澳元"},
            {"CHF","瑞郎"},
            {"SGD","新币"},
            {"GOLD","黄金"},
            {"SILVER","白银"},
            {"OIL","原油"}
        };

        /// <summary>
        /// Reverse product lookup that accepts an id or a Chinese name; two Chinese names both map
        /// to SGD.
        /// </summary>
        private static Dictionary<string, string> _dictProductNameToProductId = new Dictionary<string, string>()
        {
            {"RMB","RMB"},
            {"CAD","CAD"},
            {"EUR","EUR"},
            {"GBP","GBP"},
            {"USD","USD"},
            {"JPY","JPY"},
            {"AUD","AUD"},
            {"CHF","CHF"},
            {"SGD","SGD"},
            {"GOLD","GOLD"},
            {"SILVER","SILVER"},
            {"OIL","OIL"},
            {"人民币","RMB"},
            {"加元","CAD"},
            {"欧元","EUR"},
            {"英镑","GBP"},
            {"美元","USD"},
            {"日元","JPY"},
            {"澳元","AUD"},
            {"瑞郎","CHF"},
            {"新币","SGD"},
            {"坡元","SGD"},
            {"黄金","GOLD"},
            {"白银","SILVER"},
            {"原油","OIL"}
        };

        /// <summary>
        /// Only these 18 country ids have a product; europeanunion and the listed European
        /// countries map to EUR. Any other id, for example hongkong, makes
        /// GetProductIdFromCountryId return an empty string.
        /// </summary>
        private static Dictionary<string, string> _dictCountryIdToProductId = new Dictionary<string, string>()
        {
            {"china","RMB"},
            {"japan","JPY"},
            {"europeanunion","EUR"},
            {"germany","EUR"},
            {"france","EUR"},
            {"spain","EUR"},
            {"portugal","EUR"},
            {"italy","EUR"},
            {"belgium","EUR"},
            {"sweden","EUR"},
            {"austria","EUR"},
            {"greece","EUR"},
            {"luxembourg","EUR"},
            {"switzerland","CHF"},
            {"uk","GBP"},
            {"usa","USD"},
            {"canada","CAD"},
            {"australia","AUD"}
        };

        /// <summary>
        /// Copied from the source item and used as the first key for equality, hashing and
        /// ordering.
        /// </summary>
        public long Time { set; get; }

        public int Impact { get; set; }

        public string Id { set; get; }

        /// <summary>
        /// The constructors set 0 for indicator data and 1 for events.
        /// </summary>
        public int CategoryId { set; get; }

        public string EventId { set; get; }

        public string ProductId { set; get; }

        public string CountryId { set; get; }

        public HashSet<string> TagIds { set; get; }

        /// <summary>
        /// The shown constructors do not set Id, EventId, TagIds, ProductUnitId or Multiplier, so
        /// they keep their defaults of null or 0.
        /// </summary>
        public string ProductUnitId { set; get; }

        /// <summary>
        /// Scales every raw value in the *Absolute properties. While it stays at the default 0, any
        /// non-null value scales to 0.
        /// </summary>
        public long Multiplier { set; get; }

        public string Description { set; get; }

        public string Site { set; get; }

        /// <summary>
        /// Null means the source had no value. The constructors assign these only when the source
        /// flag is set.
        /// </summary>
        public double? BeforeValue { set; get; }

        public double? BeforeValueMax { set; get; }

        public double? PredictValue { set; get; }

        public double? PredictValueMax { set; get; }

        public double? PublishValue { set; get; }

        public double? PublishValueMax { set; get; }

        public string[] PositiveProductIds { set; get; }

        public string[] NegativeProductIds { set; get; }

        /// <summary>
        /// Null stays null; otherwise the value is multiplied by Multiplier. For example, 1.5 with
        /// Multiplier 1000 gives 1500. The other *Absolute properties follow the same rule.
        /// </summary>
        public double? BeforeValueAbsolute { get => BeforeValue == null ? (double?)null : BeforeValue * Multiplier; }

        public double? BeforeValueAbsoluteMax { get => BeforeValueMax == null ? (double?)null : BeforeValueMax * Multiplier; }

        public double? PredictValueAbsolute { get => PredictValue == null ? (double?)null : PredictValue * Multiplier; }

        public double? PredictValueMaxAbsolute { get => PredictValueMax == null ? (double?)null : PredictValueMax * Multiplier; }

        public double? PublishValueAbsolute { get => PublishValue == null ? (double?)null : PublishValue * Multiplier; }

        public double? PublishValueMaxAbsolute { get => PublishValueMax == null ? (double?)null : PublishValueMax * Multiplier; }

        /// <summary>
        /// True exactly when PublishValue is non-null. For records built from CalendarData this
        /// mirrors IsPublish, and for records built from events it is always false.
        /// </summary>
        public bool IsValuePublished { get => PublishValue.HasValue; }

        public CalendarDataAndEvent()
        {

        }

        /// <summary>
        /// Only used to parse data from data source
        /// </summary>
        /// <param name="calendarData"></param>
        public CalendarDataAndEvent(CalendarData calendarData)
        {
            // The country name goes to an id, and that id goes to a product. An unknown name gives
            // CountryId "" and therefore ProductId "".
            Time = calendarData.Time;
            Impact = calendarData.Impace;
            CategoryId = 0;//目前来看Calendar都是Calendar类型，暂时都设置为0
            CountryId = GetCountryIdFromCountryName(calendarData.Country);
            ProductId = GetProductIdFromCountryId(GetCountryIdFromCountryName(calendarData.Country));
            Description = calendarData.Indicator;
            PositiveProductIds = calendarData.Increase;
            NegativeProductIds = calendarData.Decrease;

            // The flags decide between a value and null, so a flagged-off 0 in the source never
            // shows up as a real 0.
            if (calendarData.HasBeforeValue)
            {
                BeforeValue = calendarData.BeforeValue;
            }
            if (calendarData.HasPredictValue)
            {
                PredictValue = calendarData.PredictValue;
            }
            if (calendarData.IsPublish)
            {
                PublishValue = calendarData.PublishValue;
            }
        }

        /// <summary>
        /// Only used to parse data from data source
        /// </summary>
        /// <param name="calendarEvent"></param>
        public CalendarDataAndEvent(CalendarEvent calendarEvent)
        {
            Time = calendarEvent.Time;
            Impact = calendarEvent.Impace;
            CategoryId = 1;//目前来看Event都是日历事件，暂时都设置为1          
            // Before, Predict and Publish values stay null for events, and Site is kept instead.
            ProductId = GetProductIdFromCountryId(GetCountryIdFromCountryName(calendarEvent.Country));
            CountryId = GetCountryIdFromCountryName(calendarEvent.Country);
            Description = calendarEvent.Event;
            Site = calendarEvent.Site;
        }

        /// <summary>
        /// Returns an empty string for an unknown name. A null name throws ArgumentNullException
        /// from the Dictionary lookup. The other Get*From* helpers follow the same pattern on their
        /// own tables.
        /// </summary>
        public static string GetCountryIdFromCountryName(string countryName)
        {

            string countryId = "";
            if (_dictCountryNameToCountryId.TryGetValue(countryName, out countryId))
            {
                return countryId;
            }
            return "";
        }

        public static string GetEnglishCountryNameFromCountryId(string countryId)
        {

            string countryName = "";
            if (_dictCountryIdToEnglishCountryName.TryGetValue(countryId, out countryName))
            {
                return countryName;
            }
            return "";
        }

        public static string GetChineseCountryNameFromCountryId(string countryId)
        {
            string countryName = "";
            if (_dictCountryIdToChineseCountryName.TryGetValue(countryId, out countryName))
            {
                return countryName;
            }
            return "";
        }

        public static string GetProductIdFromProductName(string productName)
        {
            string productId = "";
            if (_dictProductNameToProductId.TryGetValue(productName, out productId))
            {
                return productId;
            }
            return "";
        }

        public static string GetEnglishProductNameFromProductId(string productId)
        {
            string productName = "";
            if (_dictProductIdToEnglisProductName.TryGetValue(productId, out productName))
            {
                return productName;
            }
            return "";
        }

        public static string GetChineseProductNameFromProductId(string productId)
        {
            string productName = "";
            if (_dictProductIdToChineseProductName.TryGetValue(productId, out productName))
            {
                return productName;
            }
            return "";
        }

        /// <summary>
        /// Looks the id up in _dictCountryIdToProductId, so only the 18 listed countries produce a
        /// product.
        /// </summary>
        public static string GetProductIdFromCountryId(string countryId)
        {
            string productId = "";
            if (_dictCountryIdToProductId.TryGetValue(countryId, out productId))
            {
                return productId;
            }
            return "";
        }

        /// <summary>
        /// Unlike the other helpers, this one returns an empty string for null or empty input
        /// before the lookup. It also accepts unit ids as well as Chinese names, because both are
        /// keys in the table.
        /// </summary>
        public static string GetUnitIdFromChineseUnitName(string unitName)
        {
            if (string.IsNullOrEmpty(unitName))
            {
                return "";
            }

            string unitId = "";
            if (_dictUnitNameToUnitId.TryGetValue(unitName, out unitId))
            {
                return unitId;
            }

            // A miss is logged at debug level, and the caller still receives an empty string.
            LogInterface.Logs.LogFactory.GetLogger<CalendarDataAndEvent>().Debug($"{unitName} not exists in Unit Dictionary");
            return "";
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var other = obj as CalendarDataAndEvent;
            if (other == null)
            {
                return false;
            }

            return Equals(other);
        }

        public bool Equals(CalendarDataAndEvent other)
        {
            if (other == null)
            {
                return false;
            }

            // Two records are equal when they have the same Time and the same Description; all
            // other fields are ignored. This side's Description is dereferenced, so it must be
            // non-null.
            return other.Time == this.Time && this.Description.Equals(other.Description);
        }

        public override int GetHashCode()
        {
            // Combines the same two fields as Equals, which keeps hashing consistent with
            // equality. The sum wraps on overflow in the default unchecked context.
            return Time.GetHashCode() + Description.GetHashCode();
        }

        /// <summary>
        /// Orders by Time and, when times tie, by Description using the culture-sensitive string
        /// comparison.
        /// </summary>
        public int CompareTo(CalendarDataAndEvent other)
        {
            if (this.Time.CompareTo(other.Time) != 0)
            {
                return this.Time.CompareTo(other.Time);
            }

            return this.Description.CompareTo(other.Description);
        }

        public int CompareTo(object obj)
        {
            if (obj == null)
            {
                throw new ArgumentException();
            }

            // Requires the exact runtime type, so an instance of a derived type throws
            // InvalidCastException.
            if (!this.GetType().Equals(obj.GetType()))
            {
                throw new InvalidCastException();
            }

            return this.CompareTo(obj as CalendarDataAndEvent);
        }
    }

    /// <summary>
    /// A separate descriptive record; OptOut serialization writes all seven public properties.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class CalendarDataDetail
    {
        public string Description { set; get; }

        public string Frequency { set; get; }

        public string KeyWord { set; get; }

        public string KeyWordName { set; get; }

        public string UnitName { set; get; }

        public string DataType { set; get; }

        public long Multiplexer { set; get; }
    }
}
