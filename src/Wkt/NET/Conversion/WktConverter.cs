/*
 * Turns arbitrary objects into a flat list of WktValue items. A top-level collection is unrolled
 * one level, each nested collection becomes a WktArray, and each other value is wrapped in a
 * WktValue unless it already is one. Strings and existing WktArray instances count as single
 * values, not as sequences.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Wkt.NET.Linq;

namespace Wkt.NET.Conversion
{
    internal static class WktConverter
    {
        public static List<WktValue> ToValueList(params object[] values)
        {
            return ToWktValue(values).ToList();
        }

        public static List<WktValue> ToValueList(IEnumerable o)
        {
            return ToWktValue(o).ToList();
        }

        /// <summary>
        /// Recurses through nested collections, so a list holding a list yields a WktArray
        /// containing a WktArray.
        /// </summary>
        static WktValue ParseObject(object o)
        {
            if (o is IEnumerable
                && !(o is string)
                && !(o is WktArray))
                return new WktArray(((IEnumerable)o).Cast<object>().Select(ParseObject));

            if (o is WktValue)
                return (WktValue)o;

            return new WktValue(o);
        }

        /// <summary>
        /// Unlike ParseObject, this does not wrap the outer collection, so its items become the
        /// top-level list.
        /// </summary>
        static IEnumerable<WktValue> ToWktValue(object o)
        {
            if (o is IEnumerable
                && !(o is string)
                && !(o is WktArray))
                return ((IEnumerable)o).Cast<object>().Select(ParseObject);

            return new[] { ParseObject(o) };
        }
    }
}
