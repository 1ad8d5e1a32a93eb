using System;

namespace Devart.SytaTor.SqlServer.Trace
{
    /// <summary>
    /// The event session is removed or no longer running.
    /// </summary>
    internal class XSessionException : Exception
    {
        public XSessionException(string message, SessionErrorType errorType)
            : base(message)
        {
            this.ErrorType = errorType;
        }

        /// <summary>
        /// Gets what happened to the session.
        /// </summary>
        public SessionErrorType ErrorType { get; private set; }
    }
}
