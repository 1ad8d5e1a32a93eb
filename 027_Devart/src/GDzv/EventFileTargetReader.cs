/*
 * Reads the XML target data of one SQL Server extended events session target and answers questions
 * about it. The constructor validates the session address and builds the query once. Read runs the
 * query and parses the first row's target_data column into an XPath navigator, which
 * GetLoggedCount and TryGetFileName then query. Read must have found a row before either of those
 * is called, and each Read discards the previous snapshot first.
 */
namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.XPath;
    using System.Text;
    using Devart.Data.SqlServer;
    using Devart.SytaTor.Utils;

    internal class EventFileTargetReader
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XPathNavigator targetData;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private SqlConnection connection;

        /// <summary>
        /// SQL text fixed in the constructor and reused by every Read, so the same session address
        /// and target name are queried each time.
        /// </summary>
        private string query;

        public EventFileTargetReader(SqlConnection connection, HeaderTarget target, string sessionAddress)
        {
            if (string.IsNullOrEmpty(sessionAddress))
            {
                throw new ArgumentException("The address of event session can not be empty.");
            }
            // The address goes into the SQL text without quotes, so any character other than a
            // letter or digit is rejected; the target name is instead quoted, with each single
            // quote doubled.
            foreach (char ch in sessionAddress)
            {
                if (!char.IsLetterOrDigit(ch))
                {
                    throw new ArgumentException("The address of event session is not valid.");
                }
            }
            this.connection = connection;
            this.query = string.Format("SELECT\r\n  target_data\r\nFROM sys.dm_xe_session_targets\r\nWHERE event_session_address = {0}\r\nAND target_name = '{1}'", sessionAddress, target.Name?.Replace("'", "''"));
        }

        public bool Read()
        {
            bool result = false;
            // Cleared first so that a Read returning no row leaves the reader unread, and the
            // getters below then throw InvalidOperationException.
            this.targetData = null;
            SqlQueryHelper.ExecuteReader(this.connection, this.query, delegate (IDataReader reader)
            {
                // Only the first row is used; an empty result makes Read return false.
                if (reader.Read())
                {
                    this.targetData = new XPathDocument(XmlReader.Create(new System.IO.StringReader(reader.GetString(0)))).CreateNavigator();
                    result = true;
                }
                else
                {
                    result = false;
                }
            });

            return result;
        }

        public long GetLoggedCount()
        {
            if (this.targetData == null)
            {
                throw new InvalidOperationException("Call the Read method before execute.");
            }

            // Takes the logged attribute of a Buffers element under the root, whatever the root is
            // named; for example, <x><Buffers logged="42"/></x> yields 42.
            XPathNodeIterator loggedIterator = this.targetData.Select("/*/Buffers/@logged");
            if (!loggedIterator.MoveNext())
            {
                throw new Devart.SytaTor.SqlServer.Trace.XEventException("Could not select the count of write to event file.");
            }

            if (long.TryParse(loggedIterator.Current.Value, out long loggedCount))
            {
                return loggedCount;
            }

            throw new Devart.SytaTor.SqlServer.Trace.XEventException("Can't convert a string represent the count of write to integer value.");
        }

        public bool TryGetFileName(out string fileName)
        {
            if (this.targetData == null)
            {
                throw new InvalidOperationException("Call the Read method before execute.");
            }

            // Only the first File element's name attribute is used; without one, the result is
            // false with a null name.
            XPathNodeIterator nameIterator = this.targetData.Select("/*/File/@name");
            if (nameIterator.MoveNext())
            {
                fileName = nameIterator.Current.Value;
                return true;
            }

            fileName = null;
            return false;
        }
    }
}
