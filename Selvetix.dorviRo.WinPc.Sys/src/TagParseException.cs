/*
 * A sealed, serializable exception with the three usual constructors: none, a message, or a
 * message with an inner exception, each passing its arguments straight to Exception.
 */
using System;
using Selvetix.dorviRo.WinPc.Entity;

namespace Selvetix.dorviRo.WinPc.Sys
{
    [Serializable]
    public sealed class TagParseException : Exception
    {
        public TagParseException()
        { }
        public TagParseException(string message) : base(message)
        { }
        public TagParseException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
