/*
 * Reads captured events from an extended-events session's event file target in batches and keeps
 * only the latest batch in memory. Make checks that the session exists and is running, then builds
 * an EventFileTargetReader for the session's current file handle and a TraceExtension that tracks
 * the current file name and offset. Each Fill call refreshes that position from the target and
 * reads on from the stored offset through StepFill. When the current file yields nothing, Fill
 * moves to the newest rollover file. GetEvents exposes the batch from the last successful read.
 */
using GDzv;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using Devart.Data.SqlServer;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.SqlServer.Trace
{
    [DebuggerDisplay("Rows count: {events.Count}")]
    internal class DataBuffer
    {
        /// <summary>
        /// This is the handle used for the last rebuild of the target reader; Fill compares against
        /// it to stop repeated rebuilds.
        /// </summary>
        private string lastFile;
        private EventSession session;
        private SqlConnection connection;
        /// <summary>
        /// Holds only the most recent non-empty batch, because StepFill clears it before adding new
        /// rows.
        /// </summary>
        private List<XEventInstance> events;
        private TraceExtension fileReader;
        private EventFileTargetReader fileTarget;

        public static DataBuffer Make(EventSession session)
        {
            if (!session.IsExists())
            {
                throw new InvalidOperationException("The event session is not created.");
            }
            if (!session.IsRunning())
            {
                throw new InvalidOperationException("The event session is not running.");
            }

            var data = new DataBuffer(session);
            data.CreateBuffer();
            return data;
        }

        /// <summary>
        /// Returns true when a new batch was read into events and false when there is nothing new.
        /// On false, the previous batch is left in place.
        /// </summary>
        public bool Fill()
        {
            // Without a target drop the session is re-checked and a fresh EventFileTargetReader is built from
            // the current handle, then Fill recurses once.
            if (this.fileTarget.HasTargetDrop())
            {
                this.fileReader.SetAccordingTarget(this.fileTarget.GetEventFile());

                string fileDrop;
                if (this.fileTarget.CheckFileDrop(out fileDrop))
                {
                    this.fileReader.SetExtensionData(true);
                    // Only a change of file name resets the reader. The same name keeps its stored
                    // offset, so the next read continues from it.
                    if (!string.Equals(this.fileReader.Name, fileDrop, StringComparison.Ordinal))
                    {
                        this.fileReader.Reset();
                        this.fileReader.Name = fileDrop;
                    }
                }
            }
            else
            {
                if (!this.session.IsExists())
                {
                    throw new XSessionException("Could not read the event file. The event session is removed.",
                        SessionErrorType.NotExists);
                }
                if (!this.session.IsRunning())
                {
                    throw new XSessionException("Could not read the event file. The event session is stopped.",
                        SessionErrorType.NotRunning);
                }

                string fileHandle = this.session.FileHandle;
                if (string.IsNullOrEmpty(fileHandle))
                {
                    throw new XSessionException("Could not read the event file. The event session is removed or stopped.",
                        SessionErrorType.NotRunning);
                }
                // A repeat of the handle used for the previous rebuild ends the recursion with an
                // exception instead of building the same reader again.
                if (string.Equals(fileHandle, this.lastFile, StringComparison.Ordinal))
                {
                    throw new InvalidOperationException("Could not read the event file for unknown reasons.");
                }

                this.lastFile = fileHandle;
                this.fileTarget = new EventFileTargetReader(this.connection, this.session.HeaderTarget, fileHandle);

                return Fill();
            }

           
            if (!this.fileReader.HasResult())
            {
                return false;
            }

            // Reading continues in the current file first; a rollover file is looked for only when
            // this returns no rows.
            if (StepFill())
                return true;

            if (this.fileReader.NextFileNameNotExists())
                return false;

            // GetNextFile returns the greatest file_name among the matching .xel files. If that is
            // already the file being read, nothing newer exists and Fill reports no data.
            string nextName = GetNextFile();

            if (string.Equals(this.fileReader.Name, nextName, StringComparison.Ordinal))
                return false;

            this.fileReader.Reset();
            this.fileReader.Name = nextName;

            if (fileTarget.HasTargetDrop())
                this.fileReader.SetAccordingTarget(this.fileTarget.GetEventFile());

            return StepFill();
        }

        /// <summary>
        /// Returns a read-only view over the live list, so a later Fill changes what an earlier
        /// caller enumerates.
        /// </summary>
        public IEnumerable<XEventInstance> GetEvents()
        {
            return this.events.AsReadOnly();
        }

        private DataBuffer(EventSession session)
        {
            this.session = session;
            this.events = new List<XEventInstance>();
            connection = session.Connection;
        }

        private void CreateBuffer()
        {
            this.fileTarget = new EventFileTargetReader(this.connection, this.session.HeaderTarget, this.session.FileHandle);
            this.fileReader = new TraceExtension();
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a T-SQL string literal, e.g. it's
        /// becomes it''s; null stays null.
        /// </summary>
        private static string QuoteText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Chooses one of three calls to sys.fn_xe_file_target_read_file. With no file name it
        /// reads every file matching FileName*.xel from the start. With a name but no offset it
        /// reads that file from the start. With both, it passes the name and offset so the server
        /// returns only the events after that position.
        /// </summary>
        private bool StepFill()
        {
            bool hasData = false;

            string sql = string.Empty;
            if (this.fileReader.Name == null)
            {
                sql = string.Format(
                    "SELECT\r\n  event_data,\r\n  file_name,\r\n  file_offset\r\nFROM sys.fn_xe_file_target_read_file(\r\n'{0}',\r\n'{1}*.xem',\r\n{2},\r\n{3})"
                    , string.Format("{0}*.xel", QuoteText(session.HeaderTarget.FileName))
                    , QuoteText(session.HeaderTarget.FileName)
                    , "NULL"
                    , "NULL");
            }
            else if (!fileReader.Offset.HasValue)
            {
                sql = string.Format(
               "SELECT\r\n  event_data,\r\n  file_name,\r\n  file_offset\r\nFROM sys.fn_xe_file_target_read_file(\r\n'{0}',\r\n'{1}*.xem',\r\n{2},\r\n{3})"
               , QuoteText(fileReader.Name)
               , QuoteText(session.HeaderTarget.FileName)
               , "NULL"
               , "NULL");
            }
            else
            {
                sql = string.Format(
             "SELECT\r\n  event_data,\r\n  file_name,\r\n  file_offset\r\nFROM sys.fn_xe_file_target_read_file(\r\n'{0}',\r\n'{1}*.xem',\r\n{2},\r\n{3})"
             , QuoteText(fileReader.Name)
             , QuoteText(session.HeaderTarget.FileName)
             , string.Format("'{0}'", QuoteText(fileReader.Name))
             , fileReader.Offset);
            }


            SqlQueryHelper.ReadText(
                connection,
                sql,
                reader =>
                {
                    // Rows are taken only when at least one exists, and only then is the old batch
                    // dropped. After the loop, the reader holds the file_name and file_offset of
                    // the last row, and the next call resumes from there.
                    if (reader.Read())
                    {
                        events.Clear();
                        do
                        {
                            events.Add(
                                XEventInstance.Create(reader["event_data"] as string, false));

                            fileReader.Name = reader["file_name"] as string;
                            fileReader.SetOffset(reader["file_offset"] as long?);
                        }
                        while (reader.Read());

                        hasData = true;
                    }
                    else
                    {
                        hasData = false;
                    }
                });

            return hasData;
        }

        /// <summary>
        /// Takes the first file_name in descending order, so the greatest name wins; an empty
        /// result throws XEventException.
        /// </summary>
        private string GetNextFile()
        {
            string nextRolloverFile = string.Empty;
            string sql = string.Format(
            "SELECT\r\nTOP 1\r\n  file_name\r\nFROM sys.fn_xe_file_target_read_file(\r\n'{0}*.xel',\r\n'{1}*.xem',\r\nNULL,\r\nNULL)\r\nORDER BY file_name DESC;", QuoteText(this.session.HeaderTarget.FileName), QuoteText(this.session.HeaderTarget.FileName));
            SqlQueryHelper.ReadText(
                connection,
                sql,
                reader =>
                {
                    if (reader.Read())
                        nextRolloverFile = reader.GetString(0);
                    else
                        throw new XEventException("The name of a new rollover file was not found.");
                });
            return nextRolloverFile;
        }
    }
}
