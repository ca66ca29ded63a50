/*
 * Declares the changes that can be made to product metadata: adding and removing self-select
 * categories, and adding, removing or reordering symbols inside a category given by index, each
 * with a matching event.
 */
using static TraderMobilePortableLib.DataType.EventHandlers;

namespace TraderMobilePortableLib.ProductMeta.Interface
{
    public interface IModifyProductMeta
    {
        event SelfSelectAddedEventHandler OnSelfSelectAdded;
        event SelfSelectRemovedEventHandler OnSelfSelectRemoved;
        event SelfSelectChangedEventHandler OnSelfSelectChanged;

        event SymbolAddedEventHandler OnSymbolAdded;
        event SymbolRemovedEventHandler OnSymbolRemoved;
        event SymbolMovedEventHandler OnSymbolMoved;
        event SymbolChangedEventHandler OnSymbolChanged;

        void AddSelfSelect(string selfSelectName);
        void RemoveSelfSelect(int categoryIndex);

        void AddSymbol(int categoryIndex, string symbol);
        /// <summary>
        /// Because of params, callers can pass one index, several, or none in a single removal
        /// call.
        /// </summary>
        void RemoveSymbols(int categoryIndex, params int[] symbolIndexs);
        void MoveSymbol(int categoryIndex, int sourcePos, int targetPos);
    }
}
