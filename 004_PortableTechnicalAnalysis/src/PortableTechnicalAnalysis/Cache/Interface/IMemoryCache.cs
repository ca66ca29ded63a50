namespace PortableTechnicalAnalysis.Cache.Interface
{
    /// <summary>
    /// A cache tier held in memory with strong references.
    /// </summary>
    public interface IMemoryCache<TKey, TValue> : ICache<TKey, TValue> where TValue : class
    {
    }

    /// <summary>
    /// A cache tier held in memory through weak references.
    /// </summary>
    public interface IWeakMemoryCache<TKey, TValue> : ICache<TKey, TValue> where TValue : class
    {
    }

    /// <summary>
    /// A cache tier stored as files in CacheDirectory.
    /// </summary>
    public interface IDiskCache<TKey, TValue> : ICache<TKey, TValue> where TValue : class
    {
        string CacheDirectory { get; }
    }
}
