/*
 * Holds a delegate type for handlers that receive a sender, a symbol string and that symbol's
 * BasicProductInfo.
 */
using System;
using PortableTechnicalAnalysis;

namespace PortableCSharpLib.Hub
{
    public class EventHandlers
    {
        #region Delegate

        public delegate void ReceiveBasicProductInfoEventHandler(object sender, string symbol, BasicProductInfo data);

        #endregion
    }
}
