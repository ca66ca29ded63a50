namespace PortableCSharpLib.Hub
{
    /// <summary>
    /// The quote hub the app holds. QuoteHubClient lists it, so calls through it reach
    /// QuoteHubClient's Subscribe with the cached replay.
    /// </summary>
    public interface IQuoteHubClient : ISubscribeProxy
    {
    }
}
