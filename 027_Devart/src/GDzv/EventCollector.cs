/*
 * Pulls new records from a running session's event-file target and keeps the latest batch in
 * memory. Create checks that the session exists and is running, then Initialize opens a
 * file-target reader at the session's current address and a fresh snapshot. Each Read refreshes
 * the logged count through that reader. When the count changed, Read queries
 * sys.fn_xe_file_target_read_file from the file name and offset stored in the snapshot and
 * replaces the event list with the rows returned. GetEvents exposes that list read-only.
 */
namespace GDzv {
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using Devart.SytaTor.SqlServer.Trace;
using Devart.Data.SqlServer;
using Devart.SytaTor.Utils;




[DebuggerDisplay("Rows count: {events.Count}")]
internal class EventCollector
{
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string lastAddress;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private EventSession session;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private SqlConnection connection;
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private List<XEventInstance> events;
	/// <summary>
	/// Carries the current file name, the last offset read and the logged-count state between Read
	/// calls. ReadEvents overwrites name and offset row by row, so the next query starts after the
	/// last row seen.
	/// </summary>
	private TraceExtension snapshot;
	/// <summary>
	/// Replaced whenever the session's address changes, because a reader is bound to the address it
	/// was created with.
	/// </summary>
	private EventFileTargetReader fileReader;

	public static EventCollector Create(EventSession session)
	{
		if (!session.Exists())
		{
			throw new InvalidOperationException("The event session is not created.");
		}

		if (!session.IsRunning())
		{
			throw new InvalidOperationException("The event session is not running.");
		}

		var collector = new EventCollector(session);
		collector.Initialize();

		return collector;
	}

	/// <summary>
	/// When the reader fails, the session is checked and the reader is rebuilt on the new address
	/// before retrying. The retry recurses only when the address differs from the last one tried,
	/// which bounds the recursion.
	/// </summary>
	public bool Read()
	{
		string name;
		if (this.fileReader.Read())
		{
			this.snapshot.SetDuration(this.fileReader.GetLoggedCount());

			if (this.fileReader.TryGetFileName(out name))
			{
				this.snapshot.SetDurationInitialized(true);
				if (!string.Equals(this.snapshot.Name, name, StringComparison.Ordinal))
				{
					this.snapshot.Reset();
					this.snapshot.Name = name;
				}
			}
		}
		else
		{
			if (!this.session.Exists())
			{
				throw new XSessionException(
					"Could not read the event file. The event session is removed.",
					SessionErrorType.NotExists);
			}

			if (!this.session.IsRunning())
			{
				throw new XSessionException(
					"Could not read the event file. The event session is stopped.",
					SessionErrorType.NotRunning);
			}

			var file = this.session.Address;
			if (string.IsNullOrEmpty(file))
			{
				throw new XSessionException(
					"Could not read the event file. The event session is removed or stopped.",
					SessionErrorType.NotRunning);
			}
			// The same address as the previous failed attempt means a rebuilt reader would fail
			// again, so the loop stops here with an exception.
			if (string.Equals(file, this.lastAddress, StringComparison.Ordinal))
			{
				throw new InvalidOperationException("Could not read the event file for unknown reasons.");
			}
			this.lastAddress = file;

			this.fileReader = new EventFileTargetReader(this.connection, this.session.Target, file);

			return this.Read();
		}

		// An unchanged logged count means no new events, so no query is sent.
		if (!this.snapshot.GetDurationModified())
		{
			return false;
		}

		if (this.ReadEvents())
		{
			return true;
		}

		// When the reader supplied a file name, the snapshot already points at the current file,
		// so an empty result is final.
		if (this.snapshot.GetDurationInitialized())
		{
			return false;
		}

		// Otherwise the target may have rolled over. The file whose name sorts last becomes the
		// new starting point, and reading restarts from its beginning.
		name = this.GetLastFileName();
		if (string.Equals(this.snapshot.Name, name, StringComparison.Ordinal))
		{
			return false;
		}
		this.snapshot.Reset();
		this.snapshot.Name = name;
		if (this.fileReader.Read())
		{
			this.snapshot.SetDuration(this.fileReader.GetLoggedCount());
		}

		return this.ReadEvents();
	}

	public IEnumerable<XEventInstance> GetEvents()
	{
		return this.events.AsReadOnly();
	}

	private EventCollector(EventSession session)
	{
		this.session = session;
		this.events = new List<XEventInstance>();
		this.connection = session.Connection;
	}

	private void Initialize()
	{
		this.fileReader = new EventFileTargetReader(this.connection, this.session.Target, this.session.Address);
		this.snapshot = new TraceExtension();
	}

	/// <summary>
	/// Doubles single quotes for use inside a T-SQL literal, so "a'b" becomes "a''b". Null stays
	/// null.
	/// </summary>
	private static string EscapeLiteral(string value)
	{
		return value == null ? null : value.Replace("'", "''");
	}

	/// <summary>
	/// Chooses one of three query forms. With no file name yet, it reads every file matching the
	/// target prefix, e.g. "D:\Logs\devart_x*.xel". With a name but no offset, it reads that file
	/// from its start. With both, it passes them as the initial file and offset.
	/// </summary>
	private bool ReadEvents()
	{
		var hasRows = false;
		string query;
		if (this.snapshot.Name == null)
		{
			query = string.Format(
"SELECT\r\n  event_data,\r\n  file_name,\r\n  file_offset\r\nFROM sys.fn_xe_file_target_read_file(\r\n'{0}',\r\n'{1}*.xem',\r\n{2},\r\n{3})",
				string.Format("{0}*.xel", EscapeLiteral(this.session.Target.FileName)),
				EscapeLiteral(this.session.Target.FileName),
				"NULL",
				"NULL");
		}
		else if (!this.snapshot.GetSize().HasValue)
		{
			query = string.Format(
"SELECT\r\n  event_data,\r\n  file_name,\r\n  file_offset\r\nFROM sys.fn_xe_file_target_read_file(\r\n'{0}',\r\n'{1}*.xem',\r\n{2},\r\n{3})",
				EscapeLiteral(this.snapshot.Name),
				EscapeLiteral(this.session.Target.FileName),
				"NULL",
				"NULL");
		}
		else
		{
			query = string.Format(
"SELECT\r\n  event_data,\r\n  file_name,\r\n  file_offset\r\nFROM sys.fn_xe_file_target_read_file(\r\n'{0}',\r\n'{1}*.xem',\r\n{2},\r\n{3})",
				EscapeLiteral(this.snapshot.Name),
				EscapeLiteral(this.session.Target.FileName),
				string.Format("'{0}'", EscapeLiteral(this.snapshot.Name)),
				this.snapshot.GetSize());
		}

		SqlQueryHelper.ExecuteReader(
			this.connection,
			query,
			delegate(IDataReader reader)
			{
				// The list is cleared only when at least one row arrives, so an empty poll keeps
				// the previous batch visible through GetEvents.
				if (reader.Read())
				{
					this.events.Clear();
					do
					{
						this.events.Add(
							XEventInstance.Parse(reader["event_data"] as string, false));
						this.snapshot.Name = reader["file_name"] as string;
						this.snapshot.SetSize(reader["file_offset"] as long?);
					}
					while (reader.Read());
					hasRows = true;
				}
				else
				{
					hasRows = false;
				}
			});

		return hasRows;
	}

	/// <summary>
	/// Returns the name that sorts last among all files of the target. It throws XEventException
	/// when the function returns no rows.
	/// </summary>
	private string GetLastFileName()
	{
		var name = string.Empty;
		var query = string.Format(
"SELECT\r\nTOP 1\r\n  file_name\r\nFROM sys.fn_xe_file_target_read_file(\r\n'{0}*.xel',\r\n'{1}*.xem',\r\nNULL,\r\nNULL)\r\nORDER BY file_name DESC;",
			EscapeLiteral(this.session.Target.FileName),
			EscapeLiteral(this.session.Target.FileName));

		SqlQueryHelper.ExecuteReader(
			this.connection,
			query,
			delegate(IDataReader reader)
			{
				if (reader.Read())
				{
					name = reader.GetString(0);
				}
				else
				{
					throw new XEventException(
						"The name of a new rollover file was not found.");
				}
			});

		return name;
	}
}
}
