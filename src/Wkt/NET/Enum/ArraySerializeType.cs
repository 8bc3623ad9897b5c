namespace Wkt.NET.Enum
{
    /// <summary>
    /// Brackets written around arrays and node contents.
    /// </summary>
    public enum ArraySerializeType
    {
        /// <summary>
        /// Square brackets, KEY[...]; the default.
        /// </summary>
        SquareBrackets,

        /// <summary>
        /// Parentheses, KEY(...).
        /// </summary>
        Parentheses
    }
}
