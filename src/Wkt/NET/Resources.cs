namespace Wkt.NET
{
    /// <summary>
    /// Messages and formats used by the library.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Message of the exception thrown when an object that is not a WktValue is serialized.
        /// </summary>
        internal const string WktSerializeNotSupportedException = "Only WktValue objects can be serialized.";

        /// <summary>
        /// Key, name in brackets, the comma or null, and the children's text: GEOGCS[[WGS 84],...].
        /// </summary>
        internal const string WktNamedNodeToString = "{0}[[{1}]{2}{3}]";
    }
}
