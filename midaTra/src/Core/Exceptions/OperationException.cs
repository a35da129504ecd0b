/*
 * Exception carrying only a message, used here for unknown connections.
 */
using System;

namespace midaTra.Core.Exceptions
{
    public class OperationException : Exception
    {
        public OperationException(string message) : base(message)
        {
        }
    }
}
