/*
 * Carries a message and its inner exception through the shell's message exception base.
 */
using GDzv;
using System;

namespace Devart.SytaTor.SqlServer.Trace
{
    class TraceMessageException : Devart.Shell.MessageException
    {
        /// <summary>
        /// Both arguments pass unchanged to the base constructor, which adds no behaviour here.
        /// </summary>
        public TraceMessageException(string message, Exception innerException)
            : base(message, innerException)
        {

        }
    }
}
