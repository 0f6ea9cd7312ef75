/*
 * Finds every non-overlapping occurrence of a substring; IsValid rejects null, empty or
 * whitespace-only strings for both lookups.
 */
namespace PrintEngine.Common.Extensions
{
    using System;
    using System.Collections.Generic;

    public static class StringExtensions
    {
        public static IEnumerable<int> IndicesOf(this string source, string value)
        {
            // Not an iterator, so these argument checks run at call time; the method then
            // delegates to the case-sensitive search.
            if (!source.IsValid())
            {
                throw new ArgumentNullException("source");                
            }
            if (!value.IsValid())
            {
                throw new ArgumentNullException("value");
            }
            return source.IndicesOf(value, true);
        }

        public static IEnumerable<int> IndicesOf(this string source, string value, bool matchCase)
        {
            // As an iterator, this body and its checks run only when enumeration starts: a blank
            // source yields nothing, while a blank value throws.
            int index = 0;
            if (!source.IsValid())
            {
                yield break;
            }
            if (!value.IsValid())
            {
                throw new ArgumentNullException("value");
            }
            while (true)
            {
                index = matchCase
                            ? source.IndexOf(value, index)
                            : source.IndexOf(value, index, StringComparison.InvariantCultureIgnoreCase);

                if (index == -1)
                    yield break;

                yield return index;

                // Skipping the match length makes matches non-overlapping: "aaaa" with "aa" yields
                // 0 and 2.
                index += value.Length;
            }
        }

        public static bool IsValid(this string source)
        {
            return !string.IsNullOrEmpty(source) && !string.IsNullOrWhiteSpace(source);
        }
    }
}
