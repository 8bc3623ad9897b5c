using System;
using System.Collections.Generic;
using System.Linq;
using Wkt.NET.Utilities;
using System.Runtime.CompilerServices;

namespace Collections {
    /// <summary>
    /// Extense common stack and queue stuff.
    /// </summary>
    internal static class CollectionExtensions
    {
        /// <summary>
        /// Peeks an obect from stack or returns null if stack is empty.
        /// </summary>
        /// <typeparam name="T">Type.</typeparam>
        /// <param name="stack">Stack</param>
        /// <returns>Object or null.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T PeekOrDefault<T>(this Stack<T> stack)
        {
            // Checked first because Stack.Peek throws on an empty stack; for a value type T the
            // result is its default, such as 0, not null.
            if (!stack.Any())
            {
                return default(T);
            }

            return stack.Peek();
        }

        /// <summary>
        /// Peeks an object from queue or returns null if queue is empty.
        /// </summary>
        /// <typeparam name="T">Type.</typeparam>
        /// <param name="queue">Queue.</param>
        /// <returns>Object or null.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static T PeekOrDefault<T>(this Queue<T> queue)
        {
            // Queue.Peek also throws when empty, so emptiness is tested first; a default result
            // cannot be told apart from a stored default element.
            if (!queue.Any())
            {
                return default(T);
            }

            return queue.Peek();
        }
    }
}
