/*
 * Gathers characters, singly or in ranges, into an array that grows on demand, then builds a
 * string from the filled part; TakeString hands back that text and resets to the shared empty
 * array.
 */
using System;
using System.Runtime.CompilerServices;

namespace Text
{
    internal class CharBuffer
    {
        /// <summary>
        /// Only the first length chars hold data; the shared empty array makes the first append
        /// grow it.
        /// </summary>
        private char[] buffer = EmptyBuffer;
        private int length;

        private static readonly char[] EmptyBuffer = new char[0];

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Append(char character)
        {
            if (length == buffer.Length)
            {
                ResizeBuffer(1);
            }

            buffer[length++] = character;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AppendRange(char[] characters, int start, int count)
        {
            if (length + count < buffer.Length)
            {
                Array.Copy(characters, start, buffer, length, count);
            }
            else
            {
                // Also taken on an exact fit: length 4, capacity 6, count 2 fails 6 < 6 and grows
                // to 12.
                ResizeBuffer(count);
                Array.Copy(characters, start, buffer, length, count);
            }

            length += count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            buffer = EmptyBuffer;
            length = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public string TakeString()
        {
            string result = ToString();
            // Clear replaces the array, so the string is built first.
            Clear();
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsEmpty()
        {
            return length == 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResizeBuffer(int space)
        {
            // Empty buffer plus one char gives 2 slots; at length 2 the next Append gives (2+1)*2
            // = 6.
            char[] newBuffer = new char[(length + space) * 2];
            Array.Copy(buffer, newBuffer, length);

            buffer = newBuffer;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return BufferToString(0, length);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private string BufferToString(int start, int count)
        {
            return new string(buffer, start, count);
        }
    }
}
