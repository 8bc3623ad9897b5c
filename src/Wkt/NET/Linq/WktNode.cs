/*
 * Extends the array node with a key, rendering it as the key followed by the array's text in
 * square brackets; key "A" gives "A[" + array text + "]".
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Wkt.NET.Linq
{
    public class WktNode : WktArray
    {
        /// <summary>
        /// Set only by the constructors, and the setter is private, so a node's key never changes
        /// afterwards.
        /// </summary>
        public string Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WktNode(string key, params object[] values) : base(values)
        {
            Key = key;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WktNode(string key, IEnumerable values) : base(values)
        {
            Key = key;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString(IFormatProvider provider)
        {
            return string.Format( "{0}[{1}]", Key, ArrayToString(provider) );
        }
    }
}
