/*
 * Provides a process-wide key/value cache through static methods that forward to one default
 * CachedData instance. The static constructor creates the shared registry list, registers the
 * default instance through Create, and starts a background loop. That loop sweeps expired entries
 * from every registered instance, then clears them all once ShutdownSignal asks it to stop. Any
 * extra instance made with Create is swept by the same loop.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace WelreTro.Utils
{
    public static class Cache
    {
        internal static List<CachedData> _CachedList { get; }
        internal static CachedData _Cached { get; }
        static Cache()
        {
            _CachedList = new List<CachedData>();
            _Cached = Create();
            Task.Run(_DeleteExpiredAsync);
        }

        public static CachedData Create()
        {
            // The registry lock is also taken by the sweep loop and by CachedData disposal, so
            // adding, sweeping and unregistering instances never overlap.
            lock (_CachedList)
            {
                var cd = new CachedData();
                _CachedList.Add(cd);
                return cd;
            }
        }

        private static async Task _DeleteExpiredAsync()
        {
            #region Write Log
            if (!String.IsNullOrEmpty(Log.LogPath)) Log.Write(LogType.INFO, "Cache._DeleteExpiredAsync started");
            #endregion

            while (!ShutdownSignal.NeedToStop)
            {
                // Each pass first waits up to 10000 ms; a false result from the wait ends the loop
                // without sweeping.
                if (!await ShutdownSignal.WaitAsync(10000)) break;

                var removedCount = 0;
                lock (_CachedList)
                {
                    foreach (var itm in _CachedList) removedCount += itm.DeleteExpired();
                }
            }

            // After the loop ends, every registered instance is emptied and the registry is
            // cleared, so no instance is swept again.
            lock(_CachedList)
            {
                foreach (var itm in _CachedList) itm.Clear();
                _CachedList.Clear();
            }

            #region Write Log
            if (!String.IsNullOrEmpty(Log.LogPath)) Log.Write(LogType.INFO, "Cache._DeleteExpiredAsync stopped");
            #endregion
        }

        public static Object Get(String key) => _Cached.Get(key);
        public static Object Set(String key, Object obj) => _Cached.Set(key, obj);
        public static Object Set(int idx, Object obj) => _Cached.Set(idx, obj);
        public static Object Insert(String key, Object obj) => _Cached.Insert(key, obj);
        public static Object Insert(String key, Object obj, DateTime absoluteExpiration) => _Cached.Insert(key, obj, absoluteExpiration);
        public static Object Insert(String key, Object obj, TimeSpan slidingExpiration) => _Cached.Insert(key, obj, slidingExpiration);
        public static Object Delete(String key) => _Cached.Delete(key);
        public static void DeleteLike(String partialKey) => _Cached.DeleteLike(partialKey);
        public static void Clear() => _Cached.Clear();
    }
}
