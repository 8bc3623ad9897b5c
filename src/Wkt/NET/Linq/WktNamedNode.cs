/*
 * Extends a keyed node with a separate Name that is fixed at construction. The node formats itself
 * through the WktNamedNodeToString resource from the key, the name, a comma, and the comma-joined
 * items.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Wkt.NET.Linq
{
    public class WktNamedNode : WktNode
    {
        readonly string _name;

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _name; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WktNamedNode(string key, string name, params object[] values) : base(key, values)
        {
            _name = name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString(IFormatProvider provider)
        {
            // The comma argument is null for a node without items, so no separator follows the
            // name.
            return string.Format(Resources.WktNamedNodeToString, Key, Name, this.Any() ? "," : null, ArrayToString(provider));
        }
    }
}
