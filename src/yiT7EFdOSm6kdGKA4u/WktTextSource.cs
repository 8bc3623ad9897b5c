using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Collections;
using Text;
using Wkt.NET.Parsing;

namespace yiT7EFdOSm6kdGKA4u
{
    /// <summary>
    /// Reads WKT text from a stream or a string, one token per call to CanParse.
    /// </summary>
    internal class WktTextSource : ValueParserBase
    {
        private readonly TextReader reader;
        private readonly CharBuffer buffer = new CharBuffer();

        /// <summary>
        /// Square brackets of the bracketed text being read; empty outside of it.
        /// </summary>
        private readonly Stack<char> brackets = new Stack<char>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WktTextSource(Stream data)
        {
            this.reader = new StreamReader(data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WktTextSource(string data)
        {
            this.reader = new StringReader(data);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CanParse()
        {
            int next;
            while ((next = reader.Read()) != -1)
            {
                char c = (char)next;

                // '[' with no text before it starts bracketed text, which keeps every character
                // up to its matching ']'; the brackets stay for ParseValue to strip.
                if (brackets.PeekOrDefault() == '[' || (c == '[' && buffer.IsEmpty()))
                {
                    if (c == '[')
                        brackets.Push(c);
                    else if (c == ']')
                        brackets.Pop();

                    buffer.Append(c);
                    continue;
                }

                switch (c)
                {
                    // A bracket opens a node named by the text before it; '(' alone gives no name.
                    case '[':
                    case '(':
                        StoreParsed(Tokens.TokenKind.ObjectBegin, buffer.TakeString());
                        return true;
                    // A closing bracket ends the node and carries the last value, if any.
                    case ']':
                    case ')':
                        StoreParsed(Tokens.TokenKind.ObjectEnd, buffer.TakeString());
                        return true;
                    // A comma or white space ends a value; between values it is skipped.
                    case ',':
                    case ' ':
                    case '\t':
                    case '\r':
                    case '\n':
                        if (buffer.IsEmpty())
                            continue;

                        StoreParsed(Tokens.TokenKind.Value, buffer.TakeString());
                        return true;
                    default:
                        buffer.Append(c);
                        break;
                }
            }

            // Text still pending at the end of the input is the last value.
            if (buffer.IsEmpty())
                return false;

            StoreParsed(Tokens.TokenKind.Value, buffer.TakeString());
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                reader.Dispose();
        }
    }
}
