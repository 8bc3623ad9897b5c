using System;

namespace Wkt.NET.Utilities {
    /// <summary>
    /// Extense strings.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Format extension method for strings.
        /// </summary>
        /// <param name="format">Format.</param>
        /// <param name="args">Argument.</param>
        /// <returns>Formatted string.</returns>
        public static string Format(this string format, params object[] args)
        {
            // Calls the overload without a provider, so the current culture decides how numbers
            // and dates are formatted.
            return string.Format(format, args);
        }

        /// <summary>
        /// Format extension method for strings.
        /// </summary>
        /// <param name="format">Format.</param>
        /// <param name="args">Argument.</param>
        /// <param name="provider">Format provider.</param>
        /// <returns>Formatted string.</returns>
        public static string Format(this string format, IFormatProvider provider, params object[] args)
        {
            // A null args array is replaced with an empty one, so a format string without
            // placeholders still formats without error.
            return string.Format(provider, format, args ?? new object[0]);
        }
    }
}
