using System.IO;
using Wkt.NET.Serialization;
using System.Runtime.CompilerServices;

namespace Wkt.NET {
    /// <summary>
    /// Converts object into its WKT representation and WKT into matching object.
    /// </summary>
    public static class WktConvert
    {
        /// <summary>
        /// Deserializes WKT stream into an object.
        /// </summary>
        /// <param name="data">WKT data stream.</param>
        /// <returns>Combined result.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object Deserialize(Stream data)
        {
            // A new serializer is built per call, so no state is shared between calls.
            return new WktSerializer().Deserialize(data);
        }

        /// <summary>
        /// Deserializes WKT WKT string into an object.
        /// </summary>
        /// <param name="data">WKT data.</param>
        /// <returns>Combined result.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static object Deserialize(string data)
        {
            // Same as the stream overload; each call gets its own serializer, so concurrent calls
            // do not share one instance.
            return new WktSerializer().Deserialize(data);
        }
    }
}
