/*
 * Keeps an LRU-ordered set of weak references, so a value stays reachable only while something
 * else holds it, and the garbage collector may reclaim it at any time. Load detects a collected
 * target, drops that key and lowers CurrentSize; until Load does this, dead entries still count
 * toward the size. When a new key would exceed LimitSize, the least recently used key is dropped.
 */
using PortableTechnicalAnalysis.Cache.Interface;
using System;
using System.Collections.Generic;

namespace PortableTechnicalAnalysis.Cache.Model
{
    public class LruWeakMemoryCache<TKey, TValue> : IWeakMemoryCache<TKey, TValue> where TValue : class
    {
        private IDictionary<TKey, WeakReference<TValue>> _cacheData;
        private LinkedList<TKey> _lruList;

        public LruWeakMemoryCache(int limitSize = 0) {
            _cacheData = new Dictionary<TKey, WeakReference<TValue>>();
            _lruList = new LinkedList<TKey>();

            LimitSize = limitSize;
        }

        public int CurrentSize { get; private set; }

        public int LimitSize { get; set; }

        object lockThis = new object();

        public void Clear()
        {
            lock (lockThis) {
                _cacheData.Clear();
                _lruList.Clear();

                CurrentSize = 0;
            }
        }

        public TValue Load(TKey key)
        {
            if (key == null) {
                throw new ArgumentNullException("key cannot null!");
            }

            TValue ret = null;
            lock (lockThis) {
                if (!_cacheData.ContainsKey(key)) {
                    return null;
                }

                // TryGetTarget leaves ret null once the object has been collected.
                _cacheData[key].TryGetTarget(out ret);
                if(ret == null) {
                    _cacheData.Remove(key);
                    _lruList.Remove(key);
                    CurrentSize--;
                } else {
                    _lruList.Remove(key);
                    _lruList.AddFirst(key);
                }
            }
            return ret;
        }

        public void Save(TKey key, TValue value)
        {
            if (key == null || value == null) {
                throw new ArgumentNullException("key or value cannot null!");
            }

            lock (lockThis) {
                if (_cacheData.ContainsKey(key)) {
                    // Replacing a value renews only the reference; the key's list position and the
                    // size are unchanged.
                    _cacheData[key] = new WeakReference<TValue>(value);
                    return;
                }

                var size = SizeOf(key, value);
                // Evicted keys are discarded and not passed on anywhere; for example, with
                // LimitSize 1 holding A, saving B drops A.
                if (CurrentSize + size > LimitSize && _lruList.Count > 0) {
                    // 从lru 链表删除db数据
                    var tKey = _lruList.Last.Value;

                    _lruList.RemoveLast();
                    _cacheData.Remove(tKey);
                    CurrentSize -= size;
                }

                // 更新lru 链表
                _lruList.AddFirst(key);
                // With trackResurrection false, the reference clears as soon as the object is
                // collected, before finalization.
                _cacheData.Add(key, new WeakReference<TValue>(value, false));
                CurrentSize += size;
            }
        }


        protected virtual int SizeOf(TKey key, TValue val)
        {
            return 1;
        }

        public void Clear(TKey key)
        {
            lock (lockThis) {
                // CurrentSize drops only when the key was present, so clearing an unknown key
                // changes nothing.
                if (_cacheData.Remove(key)) {
                    CurrentSize--;
                }
                _lruList.Remove(key);
            }
        }
    }
}
