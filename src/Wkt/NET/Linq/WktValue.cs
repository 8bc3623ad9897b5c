/*
 * Wraps one value and renders it as WKT text, using the invariant culture unless a provider is
 * given. Derived classes may override the provider-taking ToString but not the parameterless one,
 * which always delegates to it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Globalization;

namespace Wkt.NET.Linq
{
    public class WktValue
    {
        internal static IFormatProvider DefaultProvider = CultureInfo.InvariantCulture;

        public object Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WktValue(object value)
        {
            this.Value = value;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override string ToString()
        {
            return this.ToString(DefaultProvider);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual string ToString(IFormatProvider provider) 
        {
            // Null renders as an empty string and strings get brackets, so "abc" gives "[abc]".
            // The listed numeric types print bare, enums print their underlying number (a member
            // with value 2 gives "2"), and every other type is bracketed.
            if (this.Value == null)
                return string.Empty;
            else if (this.Value is string)
                return string.Format(provider, "[{0}]", this.Value);
            else if (this.Value is int || this.Value is double || this.Value is float || this.Value is decimal) // we don't care what type they are just that they are numeric
                return string.Format(provider, "{0}", this.Value);
            else if (this.Value.GetType().IsEnum)
                return System.Enum.Format(this.Value.GetType(), this.Value, "D");
            else // Guid & DateTime
                return string.Format(provider, "[{0}]", this.Value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T As<T>() where T : WktValue
        {
            // Uses the as operator, so it returns null rather than throwing when this instance is
            // not a T.
            return this as T;
        }
    }
}
