/*
 * Defines an exception type that adds no state of its own and hands each constructor's arguments
 * directly to Exception.
 */
using System;

namespace QuavoDex
{
    public class AlbevelException
        : Exception
    {
        public AlbevelException()
            : base()
        {
        }
        public AlbevelException(string message)
            : base(message)
        {
        }
        public AlbevelException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
