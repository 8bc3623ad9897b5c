/*
 * Turns a token's raw text into a typed value and keeps it alongside the token kind it came from.
 * Derived parsers implement CanParse and pass text to StoreParsed or StoreRequest; GetParsedValue
 * and GetKind then return the results. The culture starts as invariant and is read during parsing,
 * so SetCulture only affects values stored after it is called.
 */
using System;
using Wkt.NET.Linq;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Wkt.NET.Parsing
{   
    internal abstract class ValueParserBase : IDisposable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public object GetParsedValue()
        {
            return this.parsedValue;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetParsedValue( object value )
        {
           this.parsedValue = value;
        }
        /// <summary>
        /// Abstract, so each derived parser must implement it; the base class itself never calls
        /// it.
        /// </summary>
        public abstract bool CanParse();
        private object parsedValue;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public Tokens.TokenKind GetKind()
        {
            return this.kind;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetKind( Tokens.TokenKind value )
        {
            this.kind = value;
        }
        private Tokens.TokenKind kind;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public CultureInfo GetCulture()
        {
            return this.culture;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCulture( CultureInfo value )
        {
           this.culture = value;
        }
        private CultureInfo culture;

            
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ValueParserBase()
        {
            this.SetCulture(CultureInfo.InvariantCulture);
        }
        
        /// <summary>
        /// The value is parsed eagerly with the culture in effect now, so a later SetCulture leaves
        /// an already stored value unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void StoreParsed(Tokens.TokenKind kind, string text)
        {
           this.SetKind(kind);

           this.SetParsedValue(this.ParseValue(text));
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected void StoreRequest(ParseRequest request)
        {
           this.StoreParsed(request.GetSourceKind(), request.GetText());
        }
        
        /// <summary>
        /// Tries conversions in a fixed order, and the first match wins: bracketed text, int,
        /// double, DateTime, Guid, then the raw string. Null or empty text yields null. Because int
        /// is tried first, "42" becomes an int, while "4.5" fails that test and becomes a double.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private object ParseValue(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            if (text.StartsWith("[")) // surrounded in [], just remove them
            {
                // Drops the opening bracket and at most one closing bracket, so "[abc]" and "[abc"
                // both give "abc" with no further conversion tried.
                text = text.Substring(1, text.Length - 1);

                if (text.EndsWith("]"))
                    text = text.Substring(0, text.Length - 1);

                return text;
            }

            int i;

            if (int.TryParse(text, NumberStyles.Integer, this.GetCulture(), out i))
                return i;

            double d;

            // NumberStyles.Any admits thousands separators, so under the invariant culture "1,000"
            // fails the int test but parses here as 1000.
            if (double.TryParse(text, NumberStyles.Any, this.GetCulture(), out d))
                return d;
                                
            DateTime dt;

            if (DateTime.TryParse(text, this.GetCulture(), DateTimeStyles.None, out dt))
                return dt;

            // The Guid constructor throws on malformed text; the exception is swallowed so the
            // text falls through as a plain string.
            try
            {
                return new Guid(text);
            }
            catch(Exception) { }

            return text;
        }
        
        /// <summary>
        /// Does nothing in the base class; overrides receive false when called from the finalizer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void Dispose(bool disposing)
        {

        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        ~ValueParserBase()
        {
            this.Dispose(false);
        }


        /// <summary>
        /// Pairs a token kind with its text for StoreRequest; both setters are private, so a
        /// request cannot change after construction.
        /// </summary>
        protected class ParseRequest
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public Tokens.TokenKind GetSourceKind()
            {
                return this.sourceKind;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void SetSourceKind( Tokens.TokenKind value )
            {
                this.sourceKind = value;
            }
            private Tokens.TokenKind sourceKind;


            [MethodImpl(MethodImplOptions.NoInlining)]
            public string GetText()
            {
                return this.text;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private void SetText( string value )
            {
                this.text = value;
            }
            private string text;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public ParseRequest(Tokens.TokenKind kind, string text)
            {
                this.SetText(text);

                this.SetSourceKind(kind);
            }
        }
    }
}
