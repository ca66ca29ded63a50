/*
 * Describes a tradable product by its code and display name, plus the code and display name of the
 * category it belongs to.
 */
using Newtonsoft.Json;

namespace PortableTechnicalAnalysis
{
    /// <summary>
    /// 交易产品。
    /// </summary>
    public class Product
    {
        /// <summary>
        /// 产品代码。如000563.SZ。
        /// </summary>
        public string Symbol { get; set; }

        /// <summary>
        /// 产品名称。如陕国投A
        /// </summary>
        public string SymbolDisplay { get; set; }

        /// <summary>
        /// 板块/概念/地域/行业 代码
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// 板块/概念/地域/行业 名称。
        /// </summary>
        public string CategoryDisplay { get; set; }

        public Product()
        {

        }

        /// <summary>
        /// Json.NET uses this constructor when deserializing, binding each parameter to the JSON
        /// property with the same name.
        /// </summary>
        [JsonConstructor]
        public Product(string symbol, string symbolDisplay, string category, string categoryDisplay)
        {
            Symbol = symbol;
            SymbolDisplay = symbolDisplay;
            Category = category;
            CategoryDisplay = categoryDisplay;
        }
    }
}
