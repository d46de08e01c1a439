using System;
using System.Collections.Generic;

namespace PELSANIA.RALSAVEL.OMS.Common.Helpers
{
    public static class Net2Substitutes
    {
        /// <summary>
        /// Removal method based on the hash codes does not guarantee the preservation of the sequence in input parameter.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="input"></param>
        /// <param name="comparer">IEqualityComparer</param>
        /// <returns></returns>
        public static List<T> RemoveDuplicates<T>(List<T> input, IEqualityComparer<T> comparer)
        {
            // Items are returned in the dictionary's key order. Among equal items the first
            // occurrence is kept: with a case-insensitive comparer, "a", "A", "b" gives "a" and
            // "b".
            return new List<T>(RemoveDuplicatesEx(input, comparer).Keys);
        }

        /// <summary>
        /// Removal method based on the hash codes does not guarantee the preservation of the sequence in input parameter.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="input"></param>
        /// <param name="comparer">IEqualityComparer</param>
        /// <returns></returns>
        public static Dictionary<T, object> RemoveDuplicatesEx<T>(List<T> input, IEqualityComparer<T> comparer)
        {
            // A null comparer uses the default equality for T.
            var result = comparer == null ? new Dictionary<T, object>() : new Dictionary<T, object>(comparer);

            // A null input list, or a null element, throws, because a Dictionary rejects null
            // keys.
            foreach (T s in input)
                if (!result.ContainsKey(s))
                    result.Add(s, null);

            return result;
        }

        /// <summary>
        /// List.Add(String) with String.Empty omission.
        /// </summary>
        /// <param name="input"></param>
        /// <param name="item"></param>
        public static void AddIfNonEmpty(List<String> input, String item)
        {
            // Null and empty strings are skipped. Whitespace-only strings are still added.
            if (!String.IsNullOrEmpty(item))
                input.Add(item);
        }
    }
}
