using System;

namespace WelreTro.Utils
{
    /// <summary>
    /// One cache entry; its CacheType decides which time fields mean anything: Persistence uses
    /// none, Sliding uses SlidingExpiration and ExpiredTime, Absolute uses only ExpiredTime.
    /// </summary>
    internal class CacheItem
    {
        private string _key;
        private CacheType _type; //при создании будет указан тип кеша пожизненный, слайдинг-кеш, абсолютное время жизни
        private DateTime _expiredTime; //при слайдинг-кэше время жизни обновляется 

        private TimeSpan _slidingExpiration;
        private DateTime _createdTime;
        private object _value;


        public CacheItem(string key, object value)
        {
            // ExpiredTime stays DateTime.MinValue here, so it must not be read as a deadline.
            _type = CacheType.Persistence; //если создаётся кэш таким образом, то его тип пожизненный
            _key = key;
            _value = value;
            _createdTime = DateTime.Now;
        }
        public CacheItem(string key, object value, TimeSpan slidingExpiration)
        {
            _type = CacheType.Sliding; //если создаётся кэш таким образом, то его тип слайдинг
            _key = key;
            _value = value;
            _slidingExpiration = slidingExpiration;
            _createdTime = DateTime.Now;
            // DateTime.Now is read again here, so ExpiredTime can sit a tick past CreatedTime +
            // slidingExpiration; e.g. a 10-minute interval created at 12:00 expires at about
            // 12:10.
            _expiredTime = DateTime.Now + slidingExpiration; //добавляем к текущему времени интервал slidingExpiration
        }

        public CacheItem(string key, object value, DateTime absoluteExpiration)
        {
            _type = CacheType.Absolute; //если создаётся кэш таким образом, то его тип абсолютный
            _key = key;
            _value = value;
            // The caller's value is kept as given, including its DateTimeKind, while CreatedTime
            // is local time.
            _expiredTime = absoluteExpiration;
            _createdTime = DateTime.Now;
        }


        #region Comparison Methods


        // требуется для бинарного поиска по ключу
        public static int SearchBy(CacheItem itm, string key)

        {
            // Ordinal order must match Compare, or a binary search over a list sorted with Compare
            // can miss keys.
            return string.CompareOrdinal(itm._key, key);
        }

        //необходимо для сортировки коллекции
        public static int Compare(CacheItem x, CacheItem y)

        {
            return string.CompareOrdinal(x._key, y._key);
        }

        #endregion


        #region Public Properties

        public string Key { get => _key; set => _key = value; }

        public CacheType Type { get => _type; set => _type = value; }

        public DateTime ExpiredTime { get => _expiredTime; set => _expiredTime = value; }

        public TimeSpan SlidingExpiration { get => _slidingExpiration; set => _slidingExpiration = value; }

        public DateTime CreatedTime { get => _createdTime; set => _createdTime = value; }

        public object Value { get => _value; set => _value = value; }

        #endregion
    }
}
