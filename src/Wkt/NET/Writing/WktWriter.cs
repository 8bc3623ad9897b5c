/*
 * Renders a WktValue tree as text by depth-first recursion into a single StringBuilder. Nodes are
 * written as their key followed by bracketed children, and arrays as bracketed items. Any other
 * value is written through its own ToString using the settings' format provider. Bracket style and
 * both separators come from the settings. The builder is never cleared, so a second Write on the
 * same instance returns the earlier text followed by the new text.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text;
using Wkt.NET.Enum;
using Wkt.NET.Linq;
using Wkt.NET.Serialization;

namespace Wkt.NET.Writing
{
    internal class WktWriter
    {
        private readonly WktSerializationSettings _settings;
        private readonly StringBuilder _writer;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WktWriter() : this(WktSerializationSettings.CreateDefaultSettings())
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WktWriter(WktSerializationSettings settings)
        {
            _settings = settings;
            _writer = new StringBuilder();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string Write(object o)
        {
            // A null or non-WktValue argument throws before anything is appended.
            if (!(o is WktValue))
                throw new NotSupportedException(Resources.WktSerializeNotSupportedException);

            WriteElement((WktValue)o);

            return _writer.ToString();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        void WriteElement(WktValue o)
        {
            var node = o as WktNode;
            // The node case is tested first, so any WktNode gets its key and NodeSeparator even if
            // it is also a WktArray.
            if (node != null)
            {
                _writer.Append(node.Key)
                       .Append(GetOpeningBracket());

                for (int i = 0; i < node.Count; i++)
                {
                    WriteElement(node[i]);
                    // A separator is added after every child except the last. With three children,
                    // separators follow indexes 0 and 1, giving a,b,c, and a node without children
                    // writes only its key and the two brackets.
                    if (i <= node.Count - 2)
                        _writer.Append(_settings.NodeSeparator);
                }

                _writer.Append(GetClosingBracket());
                return;
            }

            var arr = o as WktArray;
            if (arr != null)
            {
                _writer.Append(GetOpeningBracket());
                for (int i = 0; i < arr.Count; i++)
                {
                    WriteElement(arr[i]);
                    // Arrays use ArraySeparator rather than NodeSeparator, so the two can be
                    // configured differently.
                    if (i <= arr.Count - 2)
                        _writer.Append(_settings.ArraySeparator);
                }
                _writer.Append(GetClosingBracket());
                return;
            }

            // Leaf values render themselves, which makes number and date text follow the
            // configured format provider.
            _writer.Append(o.ToString(_settings.FormatProvider));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        char GetOpeningBracket()
        {
            // Any setting other than Parentheses falls back to square brackets.
            if (_settings.ArraySerializeType == ArraySerializeType.Parentheses)
                return '(';
            return '[';
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        char GetClosingBracket()
        {
            if (_settings.ArraySerializeType == ArraySerializeType.Parentheses)
                return ')';
            return ']';
        }
    }
}
