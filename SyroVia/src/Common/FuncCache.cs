/*
 * Caches values fetched asynchronously by key and also records values written locally.
 * GetValueAsync returns a cached value or awaits the supplied function and stores its result.
 * WriteValue updates the cache and adds the value to a change set, which Changes and HasChanges
 * expose until Clear empties both.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
namespace SyroVia.Common
{
    internal sealed class FuncCache<TKey, TValue>
    {
        private readonly Func<TKey, Task<TValue>> _getValueAsyncFunc;
        private readonly ConcurrentDictionary<TKey, TValue> _cache;
        /// <summary>
        /// Holds only values passed to WriteValue, one per key, with the last write winning.
        /// Fetched values never enter it.
        /// </summary>
        private readonly IDictionary<TKey, TValue> _changes;

        public FuncCache(Func<TKey, Task<TValue>> getValueAsyncFunc,
                         IEqualityComparer<TKey> comparer = null)
        {
            if (comparer == null)
                comparer = EqualityComparer<TKey>.Default;

            _getValueAsyncFunc = getValueAsyncFunc;
            _cache = new ConcurrentDictionary<TKey, TValue>(comparer);
            _changes = new Dictionary<TKey, TValue>(comparer);
        }

        /// <summary>
        /// Two concurrent misses for the same key each call the function, and the one that finishes
        /// last leaves its value in the cache.
        /// </summary>
        internal async Task<TValue> GetValueAsync(TKey key)
        {
            TValue value;
            if (_cache.TryGetValue(key, out value))
                return value;

            value = await _getValueAsyncFunc(key);
            _cache.AddOrUpdate(key, value, (t, d) => value);
            return value;
        }

        internal void Clear()
        {
            _changes.Clear();
            _cache.Clear();
        }

        internal void WriteValue(TKey key, TValue value)
        {
            _cache.AddOrUpdate(key, value, (t, d) => value);
            _changes[key] = value;
        }

        public IEnumerable<TValue> Changes
        {
            get { return _changes.Values; }
        }

        public bool HasChanges
        {
            get { return _changes.Any(); }
        }
    }
}
