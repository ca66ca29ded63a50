/*
 * Holds values in a dictionary plus a linked list that orders keys from most to least recently
 * used, and evicts the tail entry when a new key would exceed LimitSize. An optional weak cache
 * gives entries a second chance: evicted entries are handed to it, and a miss here is looked up
 * there and copied back in. Every entry counts as size 1 unless SizeOf is overridden.
 */
using PortableTechnicalAnalysis.Cache.Interface;
using System;
using System.Collections.Generic;


namespace PortableTechnicalAnalysis.Cache.Model
{
    public class LruMemoryCache<TKey, TValue> : IMemoryCache<TKey, TValue>
        where TValue : class
    {

        private IDictionary<TKey, TValue> _cacheData;
        private LinkedList<TKey> _lruList;
        private IWeakMemoryCache<TKey, TValue> _weakMemoryCache;

        public LruMemoryCache(int limitSize = 0, IWeakMemoryCache<TKey, TValue> weakCache = null) {
            LimitSize = limitSize;
            _cacheData = new Dictionary<TKey, TValue>();
            _lruList = new LinkedList<TKey>();
            _weakMemoryCache = weakCache;
        }

        public virtual int CurrentSize { get; private set; }
        public virtual int LimitSize { get; set; }

        object lockThis = new object();

        public virtual void Clear()
        {
            lock (lockThis) {
                _cacheData.Clear();
                _lruList.Clear();

                _weakMemoryCache?.Clear();

                CurrentSize = 0;
            }
        }

        public virtual TValue Load(TKey key)
        {
            if (key == null) {
                throw new ArgumentNullException("key cannot null!");
            }

            lock (lockThis) {
                TValue cached = null;
                if (_cacheData.ContainsKey(key)) {
                    cached = _cacheData[key];
                }
                else if (_weakMemoryCache != null) {
                    cached = _weakMemoryCache.Load(key);
                    if(cached != null) {
                        // Save puts the key at the list head and may evict another entry; the
                        // Remove and AddFirst that follow leave the key at the head.
                        Save(key, cached);
                    }
                }

                if(cached != null) {
                    // LinkedList.Remove by value scans the list, so each hit costs time
                    // proportional to the entry count.
                    _lruList.Remove(key);
                    _lruList.AddFirst(key);
                }
                return cached;
            }
        }

        public virtual void Save(TKey key, TValue value)
        {
            if (key == null || value == null) {
                throw new ArgumentNullException("key or value cannot null!");
            }

            lock (lockThis) {
                // Replacing a value keeps the key's place in the list and leaves CurrentSize
                // unchanged.
                if (_cacheData.ContainsKey(key)) {
                    _cacheData[key] = value;
                    return;
                }

                var size = SizeOf(key, value);
                // At most one entry is evicted per Save. For example, with LimitSize 2 and keys A
                // then B, saving C moves A to the weak cache and keeps B and C. The Count check
                // lets a first entry in even when LimitSize is 0.
                if (CurrentSize + size > LimitSize && _lruList.Count > 0) {
                    // 从lru 链表删除db数据
                    var tKey = _lruList.Last.Value;

                    _weakMemoryCache?.Save(tKey, _cacheData[tKey]);

                    _lruList.RemoveLast();
                    _cacheData.Remove(tKey);
                    CurrentSize -= size;
                }

                // 更新lru 链表
                _lruList.AddFirst(key);
                _cacheData.Add(key, value);
                CurrentSize += size;
            }
        }

        /// <summary>
        /// Override this to weigh entries differently; Clear(key) subtracts the same result again,
        /// so it must be stable for each entry.
        /// </summary>
        protected virtual int SizeOf(TKey key, TValue val)
        {
            return 1;
        }


        public void Clear(TKey key)
        {
            lock (lockThis) {
                TValue value;
                if (_cacheData.TryGetValue(key, out value)) {
                    CurrentSize -= SizeOf(key, value);
                }
                _cacheData.Remove(key);
                _lruList.Remove(key);
            }
        }
    }
}
