using System;
using System.Collections.Generic;
using System.Linq;
using Wkt.NET.Linq;
using Wkt.NET.Parsing;
using Wkt.NET.Serialization;
using System.Runtime.CompilerServices;

namespace Parsing
{
    /// <summary>
    /// Converts a WKT reader into a WKT object. 
    /// </summary>
    internal partial class WktParser : IDisposable
    {
        /// <summary>
        /// Token stack.
        /// </summary>
        private readonly Stack<object> stack;

        /// <summary>
        /// WKT reader.
        /// </summary>
        private readonly ValueParserBase reader;

        /// <summary>
        /// Creates a parser over the given reader, with an empty stack.
        /// </summary>
        /// <param name="reader">WKT reader.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WktParser(ValueParserBase reader)
        {
            this.reader = reader;
            this.stack = new Stack<object>();
        }

        /// <summary>
        /// Converts into wkt object model.
        /// </summary>
        /// <returns>Wkt object model.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object Parse()
        {
            // Tokens are pushed onto the stack until the reader is exhausted; nodes are assembled
            // as their ends arrive.
            while (reader.CanParse())
            {
                ProcessToken();
            }

            // Wraps whatever is still open when input ends, so a single root remains to pop.
            BuildWktStructure();

            return stack.Pop();
        }

        /// <summary>
        /// Processes a WKT reader token.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessToken()
        {
            switch (reader.GetKind())
            {
                // Put value on stack.
                case Tokens.TokenKind.Value:
                    // Null values are skipped, so they never appear among a node's children.
                    if (reader.GetParsedValue() != null)
                    {
                        stack.Push(new WktValue(reader.GetParsedValue()));
                    }

                    break;
                // Wkt Node.
                case Tokens.TokenKind.ObjectBegin:
                    {
                        // A NameToken marks where a node's children start on the stack; its name
                        // may be null.
                        string name = reader.GetParsedValue() == null ? null : reader.GetParsedValue().ToString();
                        stack.Push(new NameToken(name));
                    }

                    break;
                // Wkt Node.
                case Tokens.TokenKind.ObjectEnd:
                    {
                        // A value read together with the closing token is the node's last child,
                        // so it goes on before the children are collected.
                        if (reader.GetParsedValue() != null)
                        {
                            stack.Push(new WktValue(reader.GetParsedValue()));
                        }

                        List<object> values = new List<object>();

                        // pop values up to the node name to form the node.
                        while (stack.Any())
                        {
                            object value = stack.Pop();
                            NameToken token = value as NameToken;
                            if (token != null)
                            {
                                // Children were popped last-first; reversing restores input order.
                                values.Reverse();
                                WktNode node = new WktNode(token.GetName(), values);
                                stack.Push(node);
                                // Only the nearest NameToken is consumed, so outer nodes stay open
                                // on the stack.
                                break;
                            }

                            values.Add(value);
                        }

                        // An end with no matching name on the stack makes all popped items into an
                        // anonymous array.
                        if (!stack.Any())
                        {
                            values.Reverse();
                            stack.Push(new WktArray(values));
                        }
                    }

                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Converts raw stack into compiled stack structure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BuildWktStructure()
        {
            // A single item is already the result and is returned as it is.
            if (stack.Count == 1)
            {
                return;
            }

            List<object> values = new List<object>();

            // Closes only the innermost open name; items beneath it stay on the stack.
            while (stack.Any())
            {
                object value = stack.Pop();

                NameToken token = value as NameToken;
                if (token == null)
                {
                    values.Add(value);
                    continue;
                }

                values.Reverse();
                stack.Push(new WktNode(token.GetName(), values));
                break;
            }

            // With no name left, every remaining item becomes one array in input order.
            if (!stack.Any())
            {
                values.Reverse();
                stack.Push(new WktArray(values));
            }
        }

        /// <summary>
        /// Dispose method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The parser disposes the reader it holds, so the reader must not be used after
                // this.
                reader.Dispose();
            }
        }

        /// <summary>
        /// Node name token.
        /// </summary>
        private partial class NameToken
        {
            /// <summary>
            /// Token value.
            /// </summary>
            private string name;

            /// <summary>
            /// Creates a token for the given name.
            /// </summary>
            /// <param name="name">Node name, or null.</param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public NameToken(string name)
            {
                SetName(name);
            }

            /// <summary>
            /// Gets token value.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public string GetName()
            {
                return name;
            }

            /// <summary>
            /// Sets token value.
            /// </summary>
            /// <param name="value">Value.</param>
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void SetName(string value)
            {
                name = value;
            }
        }
    }
}
