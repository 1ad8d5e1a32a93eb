/*
 * Internal MessageException subtype whose only constructor hands a message and causing exception
 * to its base.
 */
using GDzv;
using System;
using Devart.Shell;

namespace Devart.SytaTor.SqlServer.Trace
{
    internal class TraceException : MessageException
    {
        public TraceException
        (string message, Exception innerException)
        : base(message, innerException)
        {
        }
    }
}
