/*
 * Runs a SQL script read from a stream against a database as an async operation that reports
 * progress. DoWorkInternal measures the stream, then opens or pings the connection and locks a
 * connection for the target database. It then hands the reader to a script built by CreateScript,
 * which routes the script's progress and error events back into this operation. Progress is the
 * script offset as a percentage of the measured length, and script errors are passed on to
 * handlers registered through AddErrorHandler.
 */
using System;
using System.IO;
using System.Text;
using Devart.SytaTor;
using Devart.SytaTor.Data;
using Devart.SytaTor.Utils;
using Devart.Shell;

namespace DatabaseServices
{
    internal class ScriptRunOperation : ProgressAsyncOperation
    {
        private IDataConnectionSupport connectionSupport;
        private string Database;
        private Encoding Encoding;
        private Stream Stream;
        /// <summary>
        /// Estimated script length in characters, set by DoWorkInternal before execution and used
        /// as the divisor when computing progress.
        /// </summary>
        private long streamLength;
        private event ScriptErrorEventHandler _event;

        public ScriptRunOperation(IDataConnectionSupport target, string database, Stream stream, Encoding encoding)
        {
            connectionSupport = target;
            Database = database;
            Stream = stream;
            Encoding = encoding;
        }

        /// <summary>
        /// Peek makes the reader detect the encoding from any byte order mark before
        /// CurrentEncoding is checked. For multi-byte encodings other than UTF-8 the byte count is
        /// halved, so a 2,000-byte UTF-16 stream counts as 1,000.
        /// </summary>
        private static long GetStreamLength(StreamReader reader, Encoding encoding)
        {
            long length = reader.BaseStream.Length;
            if (length > 1)
            {
                reader.Peek();
                if (!reader.CurrentEncoding.IsSingleByte && !(reader.CurrentEncoding is UTF8Encoding))
                {
                    length /= 2;
                }
            }
            return length;
        }

        protected override void DoWorkInternal()
        {
            StreamReader reader = new StreamReader(Stream, Encoding);
            streamLength = GetStreamLength(reader, Encoding);
            if (connectionSupport.IsOpen)
            {
                connectionSupport.Ping();
            }
            else
            {
                connectionSupport.Open();
            }
            IIocContainer container = ServiceManager.GetContainer(connectionSupport.Provider);
            IDbConnectionExtension connection = connectionSupport.LockConnection(container.Resolve<LockConnectionContext>(container).SetDatabase(Database, null).AddLocker("ReadUncommitedConnectionLocker"));
            IDbScript script = CreateScript(connection);
            try
            {
                script.Open(reader);
                script.Execute();
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception e)
            {
                // Other failures go through IsFatalError before being rethrown, while
                // cancellations skip that check.
                connectionSupport.IsFatalError(e);
                throw;
            }
            finally
            {
                // Runs on success and failure alike, so the stream is closed and the locked
                // connection handed back in every case.
                Stream.Close();
                connectionSupport.UnlockConnection(connection);
            }
        }

        private void ProgressChanged(object sender, ScriptProgressEventArgs e)
        {
            // For example, an offset of 250 in a 1,000-character script reports 25 percent.
            OnProgressChanged(Convert.ToInt32((float)e.Offset / (float)streamLength * 100));
        }

        protected virtual IDbScript CreateScript(IDbConnectionExtension connection)
        {
            IDbScript result = connectionSupport.CreateScript(string.Empty);

            result.Connection = connection;
            result.Progress += ProgressChanged;
            result.Error += OnScriptError;

            return result;
        }

        protected void OnScriptError(object obj, ScriptErrorEventArgs e)
        {
            if (_event != null)
            {
                // Off the owning thread the handlers are dispatched through FireAsync instead of
                // being called directly.
                if (Target.InvokeRequired)
                {
                    FireAsync(_event, new object[] { obj, e });
                }
                else
                {
                    _event(obj, e);
                }
            }
        }

        public void AddErrorHandler(ScriptErrorEventHandler handler)
        {
            _event += handler;
        }

        public void RemoveErrorHandler(ScriptErrorEventHandler handler)
        {
            _event -= handler;
        }
    }
}
