/*
 * Creates, starts, stops and drops a uniquely named SQL Server extended-events session on its own
 * open SqlConnection. CreateEvent opens that connection and builds one CREATE EVENT SESSION
 * statement from the events, the shared action list and the server's event file target. It also
 * records that target and its file path in HeaderTarget. StartEvent and IsRunning read the
 * session's address from sys.dm_xe_sessions into FileHandle, which DataBuffer uses to locate the
 * file. DropEvent first detaches the events and swaps the target, then drops the session and
 * closes the connection.
 */
using GDzv;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Devart.ComponentModel;
using Devart.Data.SqlServer;
using Devart.SytaTor.SqlServer.Trace.Filter;
using Devart.SytaTor.SqlServer.Trace.Template;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.SqlServer.Trace
{
    internal class EventSession
    {
        private const string NameEventStart = "START";
        private const string NameEventStop = "STOP";
        private const string NamePrefix = "devart";

        /// <summary>
        /// CreateEvent sets this and DropEvent clears it. Every state method except CreateEvent
        /// throws while it is null, and IsExists returns false.
        /// </summary>
        private SqlConnection connection;

        public EventSession(IEnumerable<SessionEvent> events, IEnumerable<HeaderAction> actions)
        {
            Argument.VerifyNotNull(events, "events");
            Argument.VerifyNotNull(actions, "actions");

            // The prefix plus a 32-digit hex GUID without hyphens gives each instance its own
            // session name on the server.
            Name = string.Format("{0}_{1}", NamePrefix, Guid.NewGuid().ToString("N"));
            // Both sequences are copied to arrays, so later changes to the caller's collections do
            // not alter the statements built from them.
            Events = events.ToArray();
            Actions = actions.ToArray();
        }

        public string Name { get; private set; }
        public IEnumerable<SessionEvent> Events { get; private set; }
        public IEnumerable<HeaderAction> Actions { get; private set; }

        internal HeaderTarget HeaderTarget { get; private set; }

        internal SqlConnection Connection
        {
            get { return this.connection; }
        }

        internal string FileHandle { get; private set; }

        /// <summary>
        /// The connection opened here stays open for every later call. When no options are given,
        /// the file size and rollover settings come from a new FileRolloverOptions. CREATE EVENT
        /// SESSION leaves the session stopped, so StartEvent must follow before anything is
        /// captured.
        /// </summary>
        public void CreateEvent(string connectionString, FileRolloverOptions options = null)
        {
            this.connection = new SqlConnection(connectionString);
            this.connection.Open();
            if (options == null)
                options = new FileRolloverOptions();

            StringBuilder sql = new StringBuilder()
                .Append("CREATE EVENT SESSION ")
                .Append('[').Append(Name).Append(']')
                .Append(" ON SERVER ");

            foreach (SessionEvent eventItem in Events)
            {
                sql.Append("ADD EVENT ");
                // Events with a module id are written as [module].package.event; all others are
                // written as package.event.
                if (eventItem.NeedQuotePackage)
                    sql.Append('[').Append(eventItem.GetPackage().ModuleId).Append(']').Append(".");

                sql.Append(eventItem.GetPackage().Name)
                    .Append(".")
                    .Append(eventItem.Name)
                    .Append("(");

                // Every event gets the same action list. Each action is followed by a comma, and
                // the last comma is removed before the closing parenthesis.
                if (Actions.Count() > 0)
                {
                    sql.Append("ACTION(");
                    foreach (HeaderAction action in Actions)
                    {
                        if (action.NeedQuotePackage)
                            sql.Append('[').Append(action.ModuleId).Append(']').Append(".");

                        sql.Append(action.PackageName)
                            .Append(".")
                            .Append(action.Name)
                            .Append(",");
                    }

                    sql.Remove(sql.Length - 1, 1);
                    sql.Append(")");
                }

                // Every event carries a predicate on client_app_name, so events from connections
                // reporting that fixed application name are not captured.
                sql.Append(" WHERE ")
                    .Append("[CE79811F-1A80-40E1-8F5D-7445A3F375E7]")
                    .Append(".sqlserver.client_app_name")
                    .Append("<>N'")
                    .Append("Devart sytaTor SQL Server Profiler")
                    .Append("'");

                // A filter is joined with AND, and the predicate tree writes its own SQL into the
                // same builder.
                if (eventItem.HasFilter())
                {
                    sql.Append(" AND ");
                    ((IPredicateDeclaration)eventItem.GetPredicate()).ToString(sql);
                }

                sql.Append(")")
                    .Append(",");
            }

            sql.Remove(sql.Length - 1, 1);
            sql.Append(" ADD TARGET ");

            // With more than one event file target, the first is written module-qualified. With
            // exactly one it is written unqualified, and with none the session cannot be created.
            IEnumerable<HeaderTarget> targets = Target.GetEventFileList(this.connection);
            HeaderTarget target;
            if (targets.Count() > 1)
            {
                target = targets.First();

                sql.Append('[').Append(target.ModuleId).Append(']')
                    .Append(".")
                    .Append(target.PackageName)
                    .Append(".")
                    .Append(target.Name);
            }
            else
            {
                target = targets.FirstOrDefault();
                if (target == null)
                    throw new InvalidOperationException("Can not create event session. The event file target was not found on the server.");

                sql.Append(target.PackageName)
                    .Append(".")
                    .Append(target.Name);
            }

            // FileName becomes the server path joined with the session name, without an extension.
            // The statement adds .xel, and DataBuffer and DropEvents build their file masks and
            // paths from this same value.
            HeaderTarget = target;
            target.FileName = Path.Combine(Target.GetRowPath(this.connection), Name);
            sql.Append("(SET filename=N'")
                .Append(target.FileName.Replace("'", "''"))
                .Append(".xel'")
                .Append(",max_file_size=(")
                .Append(options.MaxFileSize)
                .Append(")");

            // max_rollover_files is left out of the statement entirely unless rollover is enabled.
            if (options.RolloverFileEnabled)
                sql.Append(",max_rollover_files=(")
                    .Append(options.MaxRolloverFiles)
                    .Append(")");

            sql.Append(")")
                .Append(" WITH (MAX_MEMORY=4096 KB,EVENT_RETENTION_MODE=ALLOW_SINGLE_EVENT_LOSS,MAX_DISPATCH_LATENCY=3 SECONDS,MAX_EVENT_SIZE=0 KB,MEMORY_PARTITION_MODE=NONE,TRACK_CAUSALITY=ON,STARTUP_STATE=OFF);");

            sql.Append("SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;");

            SqlQueryHelper.Execute(this.connection, sql.ToString());
        }

        /// <summary>
        /// The connection is closed and cleared in finally even when DROP fails, so afterwards the
        /// instance counts as dropped.
        /// </summary>
        public void DropEvent()
        {
            if (connection == null)
                throw new InvalidOperationException("The event session is dropped.");

            if (string.IsNullOrEmpty(connection.ConnectionString))
                throw new InvalidOperationException("The event session is not created.");

            DropEvents();

            try
            {
                SqlQueryHelper.Execute(connection, string.Format("DROP EVENT SESSION [{0}] ON SERVER", Name));
            }
            finally
            {
                connection.Close();
                connection = null;
            }
        }

        /// <summary>
        /// After starting, spins with no timeout until sys.dm_xe_sessions lists the session and its
        /// address can be read into FileHandle.
        /// </summary>
        public void StartEvent()
        {
            ChangeState(EventSession.NameEventStart);
            string fileHandle;
            while (!GetFileHandle(out fileHandle))
                System.Threading.Thread.SpinWait(100000);

            FileHandle = fileHandle;
        }

        /// <summary>
        /// A stopped session has no row in sys.dm_xe_sessions, so FileHandle is cleared to match
        /// what IsRunning would report.
        /// </summary>
        public void StopEvent()
        {
            ChangeState(EventSession.NameEventStop);
            FileHandle = null;
        }

        /// <summary>
        /// Running means the session has a row in sys.dm_xe_sessions. As a side effect, FileHandle
        /// is refreshed to the current address or to null.
        /// </summary>
        public bool IsRunning()
        {
            if (connection == null)
                throw new InvalidOperationException("The event session is dropped.");

            string fileHandle;
            if (GetFileHandle(out fileHandle))
            {
                FileHandle = fileHandle;
                return true;
            }

            FileHandle = null;
            return false;
        }

        /// <summary>
        /// A missing or zero count from sys.server_event_sessions means false. With no connection,
        /// it returns false without running a query.
        /// </summary>
        public bool IsExists()
        {
            if (connection == null)
                return false;

            string sql = string.Format("SELECT\r\n  COUNT(*)\r\n"
                + "FROM sys.server_event_sessions\r\nWHERE name = '{0}'", Name);

            Int32? object32 = null;
            SqlQueryHelper.ReadText(connection, sql, r =>
            {
                if (r.Read())
                    object32 = r.GetInt32(0);
            });

            return !(!object32.HasValue || object32 == 0);
        }

        private void ChangeState(string state)
        {
            if (connection == null)
                throw new InvalidOperationException("The event session is dropped.");

            if (string.IsNullOrEmpty(connection.ConnectionString))
                throw new InvalidOperationException("The event session is not created.");

            string sql = string.Format(
                "ALTER EVENT SESSION [{0}] ON SERVER STATE = {1}", Name, state);

            SqlQueryHelper.Execute(connection, sql);
        }

        /// <summary>
        /// Removes all events and replaces the file target with one writing to a NamePrefix.xel
        /// file in the same directory, capped at 2 MB with no rollover files. Any SqlException ends
        /// this method silently, so DropEvent still issues the DROP. On success, the session is
        /// started again if it had stopped.
        /// </summary>
        private void DropEvents()
        {
            StringBuilder sql = new StringBuilder()
                .Append("ALTER EVENT SESSION ")
                .Append('[').Append(Name).Append(']')
                .Append(" ON SERVER ");

            foreach (SessionEvent eventItem in Events)
                sql.Append("DROP EVENT ")
                    .Append(eventItem.GetPackage().Name)
                    .Append(".")
                    .Append(eventItem.Name)
                    .Append(",");

            sql.Remove(sql.Length - 1, 1)
                .Append(";")
                .Append(" ALTER EVENT SESSION ")
                .Append('[').Append(Name).Append(']')
                .Append(" ON SERVER DROP TARGET ")
                .Append(HeaderTarget.PackageName)
                .Append(".")
                .Append(HeaderTarget.Name)
                .Append(";")
                .Append(" ALTER EVENT SESSION ")
                .Append('[').Append(Name).Append(']')
                .Append(" ON SERVER ADD TARGET ")
                .Append(HeaderTarget.PackageName)
                .Append(".")
                .Append(HeaderTarget.Name)
                .Append("(SET filename=N'")
                .Append(Path.Combine(Path.GetDirectoryName(HeaderTarget.FileName), EventSession.NamePrefix).Replace("'", "''"))
                .Append(".xel'")
                .Append(",max_file_size=(2),max_rollover_files=(0))");

            try
            {
                SqlQueryHelper.Execute(this.connection, sql.ToString());
            }
            catch (SqlException)
            {
                return;
            }

            if (!IsRunning())
                StartEvent();
        }

        /// <summary>
        /// Formats the address bytes as 0x followed by two upper-case hex digits per byte, e.g.
        /// bytes 0A 1F give 0x0A1F. When no row exists, the result is null and the method returns
        /// false.
        /// </summary>
        private bool GetFileHandle(out string fileHandle)
        {
            string sql = string.Format(
                "SELECT\r\n  [address]\r\n"
                + "FROM sys.dm_xe_sessions\r\nWHERE name = '{0}'", Name);

            bool hasData = false;
            string data = null;

            SqlQueryHelper.ReadText(connection, sql, reader =>
            {
                if (reader.Read())
                {
                    var sqlBinary = (Devart.Data.SqlServer.SqlTypes.SqlBinary)((SqlDataReader)reader).GetSqlValue(0);

                    byte[] binary = sqlBinary.Value;
                    StringBuilder sb = new StringBuilder(binary.Length * 2);
                    sb.Append("0x");
                    foreach (byte b in binary)
                        sb.Append(b.ToString("X2"));

                    data = sb.ToString();
                    hasData = true;
                }
                else
                {
                    data = null;
                    hasData = false;
                }
            });

            fileHandle = data;
            return hasData;
        }
    }
}
