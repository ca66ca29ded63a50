/*
 * Declares read-only lookups over product metadata: categories are addressed by index or name, and
 * symbols by category index plus position or name, with counts, membership checks and display
 * names.
 */
using System.Collections.Generic;

namespace TraderMobilePortableLib.ProductMeta.Interface
{
    public interface IQueryProductMeta
    {
        int GetCategoryCount();

        IList<string> GetCategorys();

        string GetCategoryByIndex(int index);

        int GetCategoryIndexByName(string categoryName);

        string GetCategoryDisplayName(int categoryIndex);

        IList<string> GetSymbols(int categoryIndex);

        int GetSymbolCountFromCategoryIndex(int categoryIndex);

        string GetSymbolByIndex(int categoryIndex, int symbolIndex);

        int GetSymbolIndexByName(int categoryIndex, string symbol);

        bool ContainsSymbol(int categoryIndex, string symbol);

        bool ContainsCategory(string category);

        /// <summary>
        /// Symbol display names take the symbol alone, with no category index.
        /// </summary>
        string GetSymbolDisplayName(string symbol);
    }
}
