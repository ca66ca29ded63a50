/*
 * Key-value cache contract: values are saved, loaded and evicted by key, and each cache reports a
 * size limit and its current size.
 */
namespace PortableTechnicalAnalysis.Cache.Interface
{
    public interface ICache<TKey, TValue> where TValue : class
    {
        int LimitSize { get; set; } // 存储数据的单位最大尺寸.若限制缓存最大不超过3000MB, 则LimitSize = 3000 * 1024.
        int CurrentSize { get; }

        void Save(TKey key, TValue value);
        TValue Load(TKey key);

        void Clear();
        void Clear(TKey key);
    }
}
