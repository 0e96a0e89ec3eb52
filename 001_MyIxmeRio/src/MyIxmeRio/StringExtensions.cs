using System;

namespace MyIxmeRio
{
    public static class StringExtensions
    {
        /// <summary>
        /// Corregge un comportamento scorretto sulla gestione del IndexOf in UWP
        /// </summary>
        public static bool Contains(this string source, string toCheck, StringComparison comp)
        {
            // The comparison rules come from comp. A match at index 0 counts as found, and -1
            // means absent. A null source throws before any comparison.
            return source.IndexOf(toCheck, comp) >= 0;
        }
    }
}
