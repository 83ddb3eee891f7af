/*
 * Holds one list of keyed cache entries behind a ReaderWriterLock: lookups take the reader lock
 * and every change takes the writer lock. Entries carry a type that decides their lifetime.
 * Sliding entries get a later expiry on each Get, absolute ones keep a fixed time, and None or
 * Persistence entries never expire. Expired entries are removed only when DeleteExpired runs,
 * which the Cache sweep loop does for each registered instance. Get does not check expiry, so an
 * expired entry still returns its value until the next sweep. Several writers call Set(int,
 * Object) while already holding the writer lock, which works because ReaderWriterLock lets the
 * same thread take the writer lock again.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace WelreTro.Utils
{
    public class CachedData : IDisposable
    {
        private List<CacheItem> _data = new List<CacheItem>();
        /// <summary>
        /// Every acquire passes -1, so a caller waits without limit.
        /// </summary>
        private ReaderWriterLock _accessFlag = new ReaderWriterLock();
        private Boolean _Disposed { get; set; } = false;

        internal CachedData() { }

        public Int32 DeleteExpired()
        {
            try
            {
                _accessFlag.AcquireWriterLock(-1);
                // Entries whose type is None or Persistence never expire; any other entry is
                // removed once its expiry time is at or before now.
                return _data.RemoveAll(s => s.Type != CacheType.None && s.Type != CacheType.Persistence && s.ExpiredTime <= DateTime.Now);
            }
            finally
            {
                _accessFlag.ReleaseWriterLock();
            }
        }
        /// <summary>
        /// A Sliding entry's expiry moves to now plus its span on each read. For example, a
        /// 5-minute span read at time t is kept until t + 5 minutes. A missing key gives null.
        /// </summary>
        public Object Get(String key)
        {
            _accessFlag.AcquireReaderLock(-1);
            var cachedIndex = _data.IndexOf(key, CacheItem.SearchBy);
            CacheItem cachedItem = null;
            if (cachedIndex >= 0) cachedItem = _data[cachedIndex];

            Object result = null;
            if (cachedItem != null)
            {
                if (cachedItem.Type == CacheType.Sliding)
                {
                    _accessFlag.UpgradeToWriterLock(-1);
                    cachedItem.ExpiredTime = DateTime.Now + cachedItem.SlidingExpiration;
                    _accessFlag.ReleaseWriterLock();
                    return cachedItem.Value;
                }
                else result = cachedItem.Value;
            }
            else result = null;

            _accessFlag.ReleaseReaderLock();
            return result;
        }

        /// <summary>
        /// An existing key is updated in place; otherwise the entry is added through Insert(String,
        /// Object). The result is the previous value, or obj when it was newly added.
        /// </summary>
        public Object Set(String key, Object obj)
        {
            _accessFlag.AcquireWriterLock(-1);
            try
            {
                var cachedIndex = _data.IndexOf(key, CacheItem.SearchBy);
                if (cachedIndex >= 0) return Set(cachedIndex, obj);

                else return Insert(key, obj);
            }
            finally
            {
                _accessFlag.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// An index outside 0..Count-1 gives null and changes nothing. A null obj removes the entry
        /// and returns its old value.
        /// </summary>
        public Object Set(int idx, Object obj)
        {
            _accessFlag.AcquireWriterLock(-1);
            try
            {
                if(idx < 0 || idx >= _data.Count) return null;

                var cachedItem = _data[idx];
                var lostValue = cachedItem.Value;

                if (obj != null)
                {
                    cachedItem.Value = obj;
                    // Entries that are not Absolute restart their expiry from now on each update.
                    // For a None entry the time is set, but DeleteExpired ignores it.
                    if (cachedItem.Type != CacheType.Absolute) cachedItem.ExpiredTime = DateTime.Now + cachedItem.SlidingExpiration;
                }
                else _data.RemoveAt(idx); // delete

                return lostValue;
            }
            finally
            {
                _accessFlag.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// A key that already exists is handled like Set. Only a missing key gets a new entry,
        /// built from just the key and value.
        /// </summary>
        public Object Insert(String key, Object obj)
        {
            _accessFlag.AcquireWriterLock(-1);
            try
            {
                var cachedIndex = _data.IndexOf(key, CacheItem.SearchBy);
                if (cachedIndex >= 0) return Set(cachedIndex, obj);
                _data.InsertSorted(key, new CacheItem(key, obj), CacheItem.SearchBy);
                return obj;
            }
            finally
            {
                _accessFlag.ReleaseWriterLock();
            }
        }

        public Object Insert(String key, Object obj, DateTime absoluteExpiration)
        {
            _accessFlag.AcquireWriterLock(-1);
            try
            {
                var cachedIndex = _data.IndexOf(key, CacheItem.SearchBy);
                if (cachedIndex >= 0)
                {
                    if (obj != null)
                    {
                        // The entry becomes absolute and takes the new time before Set replaces
                        // the value, so Set keeps that time.
                        _data[cachedIndex].Type = CacheType.Absolute;
                        _data[cachedIndex].ExpiredTime = absoluteExpiration;
                    }
                    // A null obj still removes the entry here, and its type is then left
                    // unchanged.
                    return Set(cachedIndex, obj);
                }
                _data.InsertSorted(key, new CacheItem(key, obj, absoluteExpiration), CacheItem.SearchBy);
                return obj;
            }
            finally
            {
                _accessFlag.ReleaseWriterLock();
            }
        }

        public Object Insert(String key, Object obj, TimeSpan slidingExpiration)
        {
            _accessFlag.AcquireWriterLock(-1);
            try
            {
                var cachedIndex = _data.IndexOf(key, CacheItem.SearchBy);
                if (cachedIndex >= 0)
                {
                    // An existing entry keeps its own type and span, so the given
                    // slidingExpiration is used only for a new entry.
                    return Set(cachedIndex, obj);
                }
                _data.InsertSorted(key, new CacheItem(key, obj, slidingExpiration), CacheItem.SearchBy);
                return obj;
            }
            finally
            {
                _accessFlag.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Matches keys by prefix with String.StartsWith. The loop runs from the end so that
        /// RemoveAt does not shift entries not yet checked.
        /// </summary>
        public void DeleteLike(String partialKey)
        {
            _accessFlag.AcquireWriterLock(-1);
            try
            {
                for (int i = _data.Count - 1; i >= 0; i--)
                {
                    if (_data[i].Key.StartsWith(partialKey))
                    {
                        _data.RemoveAt(i);
                    }
                }
            }
            finally
            {
                _accessFlag.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Null is returned both for a missing key and for an entry whose stored value was null.
        /// </summary>
        public Object Delete(String key)
        {
            _accessFlag.AcquireWriterLock(-1);
            try
            {
                Object result = null;

                var cachedIndex = _data.IndexOf(key, CacheItem.SearchBy);
                if (cachedIndex >= 0)
                {
                    result = _data[cachedIndex].Value;
                    _data.RemoveAt(cachedIndex);
                }
                return result;
            }
            finally
            {
                _accessFlag.ReleaseWriterLock();
            }
        }

        public void Clear()
        {
            try
            {
                _accessFlag.AcquireWriterLock(-1);
                _data.Clear();
            }
            finally
            {
                _accessFlag.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Empties the entries and unregisters this instance from Cache so the sweep loop stops
        /// visiting it.
        /// </summary>
        public void Dispose()
        {
            _Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The finalizer path passes false, which skips Clear but still unregisters. The _Disposed
        /// flag makes any later call do nothing.
        /// </summary>
        private void _Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    Clear();
                }
                // Matches by reference, so only this exact instance is dropped from the registry.
                lock (Cache._CachedList) Cache._CachedList.RemoveAll(s => s == this);
                _Disposed = true;
            }
        }

        ~CachedData()
        {
            _Dispose(false);
        }
    }
}
