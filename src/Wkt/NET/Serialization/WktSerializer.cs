/*
 * Public entry point that parses WKT text from a stream or a string into an object tree, and
 * writes a WktValue tree back to text. Each call creates its own parser or writer, so no state
 * carries over between calls.
 */
using System.IO;
using System.Runtime.CompilerServices;
using Parsing;
using Wkt.NET.Writing;
using yiT7EFdOSm6kdGKA4u;

namespace Wkt.NET.Serialization
{
    public class WktSerializer
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Deserialize(Stream data)
        {
            // The parser is disposed as soon as Parse returns.
            using (var p = new WktParser(new WktTextSource(data)))
                return p.Parse();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Deserialize(string data)
        {
            using (var p = new WktParser(new WktTextSource(data)))
                return p.Parse();
        }

        /// <summary>
        /// Uses the default settings, and any object that is not a WktValue causes WktWriter to
        /// throw NotSupportedException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Serialize(object obj)
        {
            return new WktWriter().Write(obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Serialize(object obj, WktSerializationSettings settings)
        {
            return new WktWriter(settings).Write(obj);
        }
    }
}
