/*
 * Keeps two mirrored dictionaries so a pair can be looked up from either side. Add and Remove each
 * touch both maps, which keeps the mapping one-to-one and both maps the same size.
 */
using System.Collections.Generic;
using System.Linq;

namespace PortableTechnicalAnalysis
{
    /// <summary>
    /// 双向字典。Key和Value可以双向查找。
    /// </summary>
    /// <typeparam name="TFirst"></typeparam>
    /// <typeparam name="TSecond"></typeparam>
    public class BiDictionary<TFirst, TSecond>
    {
        private IDictionary<TFirst, TSecond> _firstToSecond;
        private IDictionary<TSecond, TFirst> _secondToFirst;

        public int Count
        {
            get
            {
                var fts = _firstToSecond;
                if (fts == null)
                {
                    return 0;
                }

                // Counting the forward map is enough because every operation keeps both maps equal
                // in size.
                return fts.Count();
            }
        }

        public ICollection<TSecond> Seconds
        {
            get
            {
                return _firstToSecond.Values;
            }
        }

        public ICollection<TFirst> Firsts
        {
            get
            {
                return _secondToFirst.Values;
            }
        }

        public bool ContainsKey(TFirst first)
        {
            return _firstToSecond.ContainsKey(first);
        }

        public bool ContainsKey(TSecond second)
        {
            return _secondToFirst.ContainsKey(second);
        }

        public bool Remove(TFirst first)
        {
            // The key must exist: the inner indexer throws KeyNotFoundException for a missing key
            // before anything is removed.
            var second = _firstToSecond[first];
            return _firstToSecond.Remove(first) && _secondToFirst.Remove(second);
        }

        public bool Remove(TSecond second)
        {
            // Follows the same lookup-first rule as the other overload; the mirror entry is found
            // first so that both maps lose the pair.
            var first = _secondToFirst[second];
            return _firstToSecond.Remove(first) && _secondToFirst.Remove(second);
        }
        
        public void Add(TFirst first, TSecond second)
        {
            // A pair is skipped silently if either side is already mapped. For example, adding (A,
            // 2) after (A, 1) leaves A mapped to 1, which keeps the mapping one-to-one.
            if (_firstToSecond.ContainsKey(first) || _secondToFirst.ContainsKey(second))
            {
                return;
            }

            _firstToSecond.Add(first, second);
            _secondToFirst.Add(second, first);
        }

        public TSecond this[TFirst first]
        {
            get
            {
                // Unlike a plain dictionary, a missing key returns the type's default, so null or
                // zero can mean either absent or stored. Use TryGetByFirst to tell these apart.
                if (!_firstToSecond.ContainsKey(first))
                {
                    return default(TSecond);
                }
                return _firstToSecond[first];
            }
        }

        public TFirst this[TSecond second]
        {
            get
            {
                if (!_secondToFirst.ContainsKey(second))
                {
                    return default(TFirst);
                }
                return _secondToFirst[second];
            }
        }

        public bool TryGetByFirst(TFirst first, out TSecond second)
        {
            return _firstToSecond.TryGetValue(first, out second);
        }

        public bool TryGetBySecond(TSecond second, out TFirst first)
        {
            return _secondToFirst.TryGetValue(second, out first);
        }

        public BiDictionary()
        {
            _firstToSecond = new Dictionary<TFirst, TSecond>();
            _secondToFirst = new Dictionary<TSecond, TFirst>();
        }
    }
}
