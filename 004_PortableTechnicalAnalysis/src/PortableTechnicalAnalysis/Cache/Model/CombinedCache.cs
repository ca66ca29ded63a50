using PortableTechnicalAnalysis.Cache.Interface;
using System;

namespace PortableTechnicalAnalysis.Cache.Model
{
    /// <summary>
    /// Joins two caches into one tiered cache. Every save writes through to both caches, and a load
    /// asks First and falls back to Second only when First returns null. Both sizes are the sums of
    /// the two inner caches, and one lock serializes each call, so the two tiers change together as
    /// seen through this object.
    /// </summary>
    public class CombinedCache<TKey, TValue> : ICache<TKey, TValue>
        where TValue : class
    {
        public ICache<TKey, TValue> Second { get; private set; }
        public ICache<TKey, TValue> First { get; private set; }
        public int LimitSize { get {
                lock(lockThis) {
                    return First.LimitSize + Second.LimitSize;
                }
            }
            // Setting this has no effect; size First and Second directly instead.
            set {
                // Ignore, because sizes is calculated by First.LimitSize and Second.LimitSize.
            }
        }
        public int CurrentSize { get {
                lock(lockThis) {
                    return First.CurrentSize + Second.CurrentSize;
                }
            }
        }

        object lockThis = new object();

        public CombinedCache(ICache<TKey, TValue> first, ICache<TKey, TValue> second) {
            First = first;
            Second = second;
        }

        public void Save(TKey key, TValue value)
        {
            if (key == null || value == null) {
                throw new ArgumentNullException("key or value cannot null!");
            }

            lock (lockThis) {
                First.Save(key, value);
                Second.Save(key, value);
            }
        }

        public TValue Load(TKey key)
        {
            if (key == null) {
                throw new ArgumentNullException("key cannot null!");
            }

            lock (lockThis) {
                var cached = First.Load(key);
                // A hit in Second is returned as is and is not copied into First, so First stays
                // unchanged.
                if (cached == null) {
                    return Second.Load(key);
                }
                return cached;
            }
        }

        public void Clear()
        {
            lock (lockThis) {
                First.Clear();
                Second.Clear();
            }
        }

        public void Clear(TKey key)
        {
            lock (lockThis) {
                First.Clear(key);
                Second.Clear(key);
            }
        }
    }
}
