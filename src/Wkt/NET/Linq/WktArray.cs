/*
 * Holds an ordered, editable list of WktValue items and renders them as comma-joined text. Both
 * constructors pass their input through WktConverter, and the resulting List becomes the base
 * Value. The same list is kept in _values, so edits made through IList show up in the ToString
 * output. A string indexer also looks up WktNode children by Key.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Wkt.NET.Conversion;

namespace Wkt.NET.Linq
{
    public partial class WktArray : WktValue, IList<WktValue>
    {
        /// <summary>
        /// The same List instance as the base Value. Replacing either one would separate the list
        /// that gets edited from the list that gets rendered.
        /// </summary>
        readonly List<WktValue> _values;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WktArray(params object[] values) : base(WktConverter.ToValueList(values))
        {
            // The converted list is both the Value that ArrayToString reads and the list edited
            // through IList.
            _values = (List<WktValue>)Value;
        }

        /// <summary>
        /// A string argument is kept whole as one item, because WktConverter does not enumerate
        /// strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WktArray(IEnumerable values) : base(WktConverter.ToValueList(values))
        {
            _values = (List<WktValue>)Value;
        }

        #region IEnumerable<WktValue> Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator<WktValue> GetEnumerator()
        {
            return _values.GetEnumerator();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _values.GetEnumerator();
        }

        #endregion

        #region ICollection<WktValue> Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(WktValue item)
        {
            _values.Add(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            _values.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Contains(WktValue item)
        {
            return _values.Contains(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CopyTo(WktValue[] array, int arrayIndex)
        {
            _values.CopyTo(array, arrayIndex);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove(WktValue item)
        {
            return _values.Remove(item);
        }

        public int Count
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _values.Count; }
        }

        /// <summary>
        /// Always false, because the backing List accepts every edit made through this class.
        /// </summary>
        public bool IsReadOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return false; }
        }

        #endregion

        #region IList<WktValue> Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IndexOf(WktValue item)
        {
            return _values.IndexOf(item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert(int index, WktValue item)
        {
            _values.Insert(index, item);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RemoveAt(int index)
        {
            _values.RemoveAt(index);
        }

        public WktValue this[int index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _values[index]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _values[index] = value; }
        }

        #endregion

        /// <summary>
        /// With no matching node the result is null, with one match it is that node, and with two
        /// or more it is a new WktArray holding the matches. Its list is built separately, so
        /// adding to or removing from it leaves this array unchanged.
        /// </summary>
        public WktValue this[string key]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The matches are materialized once because they are counted and then enumerated
                // again.
                var nodes = _values.OfType<WktNode>().ToList();
                // Keys are compared with string equality, which is ordinal and case-sensitive, and
                // a null key matches nodes whose Key is null.
                if (nodes.Count(n => n.Key == key) <= 1)
                    return nodes.FirstOrDefault(n => n.Key == key);
                else
                    return new WktArray(nodes.Where(n => n.Key == key));
            }
        }

        #region WktValue members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString(System.IFormatProvider provider)
        {
            return ArrayToString(provider);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string ArrayToString(System.IFormatProvider provider)
        {
            // Items are joined with a comma, the default separator of WktWriter, so adjacent
            // values stay apart.
            var values = ((IEnumerable<WktValue>)Value).Select(x => x.ToString(provider));
            // An empty array renders as an empty string, and two items render as the first text, a
            // comma, then the second text.
            return string.Join(",", values.ToArray());
        }

        #endregion
    }
}
