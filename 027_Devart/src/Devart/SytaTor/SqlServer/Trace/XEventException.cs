using System;

namespace Devart.SytaTor.SqlServer.Trace
{
    /// <summary>
    /// The data of an event, or of the event file target, could not be read.
    /// </summary>
    internal class XEventException : Exception
    {
        public XEventException(string message)
            : base(message)
        {
        }
    }
}
