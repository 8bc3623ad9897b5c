namespace Tokens
{
    /// <summary>
    /// Kind of token a reader hands to the parser.
    /// </summary>
    internal enum TokenKind
    {
        /// <summary>
        /// A single value.
        /// </summary>
        Value,

        /// <summary>
        /// An opening bracket; its value is the node's name.
        /// </summary>
        ObjectBegin,

        /// <summary>
        /// A closing bracket; its value, if any, is the node's last child.
        /// </summary>
        ObjectEnd
    }
}
