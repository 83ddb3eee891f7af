/*
 * Binary-search extension methods over an IList kept sorted by a caller-supplied delegate that
 * compares an element with a key. The delegate returns negative when the element sorts before the
 * key, zero on a match and positive after it. IndexOf finds an exact match, and ValueOf and
 * TryGetValue are built on it. InsertIndexOf finds an insertion slot and InsertSorted inserts
 * there, so order holds only if the list is already sorted by the same delegate.
 */
using System.Collections.Generic;

namespace WelreTro.Utils
{
    public delegate int SearchByDelegated<TVal, TKey>(TVal val, TKey key);

    public static class QuickSearchHelper
    {
        /// <summary>
        /// Searches only from start onward and returns -1 for a null list or no match; with
        /// duplicate keys any matching index may come back.
        /// </summary>
        public static int IndexOf<TVal, TKey>(this IList<TVal> list, TKey key, SearchByDelegated<TVal, TKey> cmp, int start = 0)
        {
            if (list != null)
            {
                int minIndex = start, maxIndex = list.Count - 1;
                while (minIndex <= maxIndex)
                {
                    int i = (maxIndex + minIndex) / 2, result = cmp.Invoke(list[i], key);
                    if (result == 0) return i;
                    else if (result < 0) minIndex = i + 1;
                    else maxIndex = i - 1;
                }
            }
            return -1;
        }

        public static int InsertIndexOf<TVal, TKey>(this IList<TVal> list, TKey key, SearchByDelegated<TVal, TKey> cmp, int start = 0)
        {
            if (list == null) return -1;
            int minIndex = start, maxIndex = list.Count - 1;
            while (minIndex <= maxIndex)
            {
                int i = (maxIndex + minIndex) / 2, result = cmp.Invoke(list[i], key);
                // A match inserts after that element: in [1,3,5], key 3 matches at i=1 and yields
                // 2.
                if (result == 0) return i + 1;
                else if (minIndex == maxIndex)
                {
                    if (result < 0) return i+1;
                    else return i;
                }
                else if (result < 0) minIndex = i + 1;
                else maxIndex = i - 1;
            }
            // Reached once the range empties: key 0 in [1,3] compares positive at i=0, maxIndex
            // becomes -1, so slot 0 is returned; an empty list returns start.
            return minIndex;
        }

        public static int InsertSorted<TVal, TKey>(this IList<TVal> list, TKey key, TVal val, SearchByDelegated<TVal, TKey> cmp, int start = 0)
        {
            int index = InsertIndexOf(list, key, cmp, start);
            if (index == -1) index = 0;
            list.Insert(index, val);
            return index;
        }

        public static TVal ValueOf<TVal, TKey>(this IList<TVal> list, TKey key, SearchByDelegated<TVal, TKey> cmp, int start = 0)
        {
            int index = IndexOf(list, key, cmp, start);
            // A miss returns default, which looks the same as a stored default value; TryGetValue
            // reports the miss separately.
            if (index >= 0) return list[index];
            else return default;
        }

        public static bool TryGetValue<TVal, TKey>(this IList<TVal> list, TKey key, SearchByDelegated<TVal, TKey> cmp, out TVal val, int start = 0)
        {
            int index = IndexOf(list, key, cmp, start);
            if (index >= 0)
            {
                val = list[index];
                return true;
            }
            else
            {
                val = default;
                return false;
            }
        }
    }
}
