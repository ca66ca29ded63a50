/*
 * Contract for a disposable client of a SignalR hub, named by HubName at HubUrl, that connects,
 * subscribes and unsubscribes symbols given as one string or an array, and raises events for
 * incoming product info and connection state changes. In SubscribeProxy, subscribe and unsubscribe
 * calls made while not connected do nothing.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNet.SignalR.Client;
using PortableTechnicalAnalysis;

namespace PortableCSharpLib.Hub
{
    public interface ISubscribeProxy:IDisposable
    {
        #region Property

        Task<bool> CheckIsConnected(); 

        string HubName { get; }

        string HubUrl { get; }
        #endregion

        #region Event

        event EventHandlers.ReceiveBasicProductInfoEventHandler ReceiveBasicProductInfo;
        event Action<object, StateChange> ConnectionStateChanged;

        #endregion

        #region Method
        Task ConnectAsync();

        /// <summary>
        /// In SubscribeProxy the timeout is in milliseconds and is handed to the connection's Stop.
        /// </summary>
        Task Disconnect(int timeout = 5000);

        Task Subscribe(string symbolStr, bool isSendWhenSameAsBefore = true);

        Task Subscribe(string[] symbols, bool isSendWhenSameAsBefore = true);

        Task UnSubscribe(string symbolStr);

        Task UnSubscribe(string[] symbols);
        #endregion
    }
}
