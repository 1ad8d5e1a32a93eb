/*
 * Manages an Extended Events session on the server over one connection. Create runs the CREATE
 * EVENT SESSION batch. Start and Stop change the session's state, IsRunning and Exists query the
 * runtime and catalog views, and Drop detaches the target and removes the session. The connection
 * field is the shared state: Create opens it, Drop closes it and sets it to null, and afterwards
 * SetState and IsRunning throw while Exists returns false. Address holds the running session's hex
 * address, refreshed by Start, Stop and IsRunning; the collector compares it to notice a changed
 * session.
 */
namespace GDzv {
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Devart.SytaTor.SqlServer.Trace;
using Devart.SytaTor.SqlServer.Trace.Filter;
using Devart.Data.SqlServer;
using Devart.Data.SqlServer.SqlTypes;
using Devart.SytaTor.Utils;




internal partial class EventSession
{
	/// <summary>
	/// Opens a connection that this instance keeps until Drop, then builds and runs one CREATE
	/// EVENT SESSION batch. Null options fall back to their default settings.
	/// </summary>
	public void Create(string connectionString, FileRolloverOptions options = null)
	{
		this.connection = new SqlConnection(connectionString);
		this.connection.Open();
		if (options == null)
		{
			options = new FileRolloverOptions();
		}
		var sql = new StringBuilder()
			.Append("CREATE EVENT SESSION ")
			.Append('[')
			.Append(this.Name)
			.Append(']')
			.Append(" ON SERVER ");
		// Each event becomes "ADD EVENT [module].package.name(...)". The module part appears only
		// when the event has a module id.
		foreach (var sessionEvent in this.Events)
		{
			sql.Append("ADD EVENT ");
			if (sessionEvent.HasModuleId)
			{
				sql
					.Append('[')
					.Append(sessionEvent.Package.ModuleId)
					.Append(']')
					.Append('.');
			}

			sql.Append(sessionEvent.Package.Name)
				.Append('.')
				.Append(sessionEvent.Name)
				.Append('(');

			// Every event receives the same action list. The comma left by the loop is removed, so
			// actions a.b and c.d give "ACTION(a.b,c.d)".
			if (this.actions.Count() > 0)
			{
				sql.Append("ACTION(");
				foreach (var action in this.actions)
				{
					if (action.HasModuleId)
					{
						sql
							.Append('[')
							.Append(action.ModuleId)
							.Append(']')
							.Append('.');
					}

					sql.Append(action.PackageName)
						.Append('.')
						.Append(action.Name)
						.Append(',');
				}

				sql.Remove(sql.Length - 1, 1);
				sql.Append(')');
			}

			// Every event excludes rows from the client application named in the literal. A user
			// filter, if present, is joined after this with AND.
			sql
				.Append(" WHERE ")
				.Append("[CE79811F-1A80-40E1-8F5D-7445A3F375E7].sqlserver.client_app_name")
				.Append("<>N'")
				.Append("Devart sytaTor SQL Server Profiler")
				.Append('\'');

			if (sessionEvent.HasFilter)
			{
				sql.Append(" AND ");
				((IPredicateDeclaration)sessionEvent.Filter).ToString(sql);
			}

			sql.Append(')').Append(',');
		}

		sql.Remove(sql.Length - 1, 1);

		sql.Append(" ADD TARGET ");
		// With more than one file target on the server, the first is used and qualified with its
		// module id. With exactly one, the plain package.name is used. With none, creation fails.
		var targets = ExtendedEventsHelper.GetFileTargets(this.connection);
		HeaderTarget eventFile;
		if (targets.Count() > 1)
		{
			eventFile = targets.First();
			sql
				.Append('[')
				.Append(eventFile.ModuleId)
				.Append(']')
				.Append('.')
				.Append(eventFile.PackageName)
				.Append('.')
				.Append(eventFile.Name);
		}
		else
		{
			eventFile = targets.FirstOrDefault();
			if (eventFile == null)
			{
				throw new InvalidOperationException("Can not create event session. The event file target was not found on the server.");
			}

			sql
				.Append(eventFile.PackageName)
				.Append('.')
				.Append(eventFile.Name);
		}
		// Kept for ResetTarget and for the collector, which reads the file prefix from it.
		this.Target = eventFile;

		// The file goes into the server's error log directory under the session name. Directory
		// "D:\Logs" and name "devart_1a2b" give the file "D:\Logs\devart_1a2b.xel".
		eventFile.FileName = Path.Combine(ExtendedEventsHelper.GetErrorLogDirectory(this.connection), this.Name);
		sql
			.Append("(SET filename=N'")
			.Append(eventFile.FileName.Replace("'", "''"))
			.Append(".xel'")
			.Append(",max_file_size=(")
			.Append(options.MaxFileSize)
			.Append(')');

		// The rollover limit is written only when rollover is enabled, leaving the server default
		// otherwise.
		if (options.RolloverFileEnabled)
		{
			sql
				.Append(",max_rollover_files=(")
				.Append(options.MaxRolloverFiles)
				.Append(')');
		}

		sql.Append(')')
			.Append(" WITH (MAX_MEMORY=4096 KB,EVENT_RETENTION_MODE=ALLOW_SINGLE_EVENT_LOSS,MAX_DISPATCH_LATENCY=3 SECONDS,MAX_EVENT_SIZE=0 KB,MEMORY_PARTITION_MODE=NONE,TRACK_CAUSALITY=ON,STARTUP_STATE=OFF);");

		sql.Append("SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED;");

		SqlQueryHelper.ExecuteNonQuery(this.connection, sql.ToString());
	}

	/// <summary>
	/// ResetTarget runs before the DROP. The finally block closes and clears the connection even
	/// when the DROP fails, so a second Drop throws.
	/// </summary>
	public void Drop()
	{
		if (this.connection == null)
		{
			throw new InvalidOperationException("The event session is dropped.");
		}

		if (string.IsNullOrEmpty(this.connection.ConnectionString))
		{
			throw new InvalidOperationException("The event session is not created.");
		}

		this.ResetTarget();
		try
		{
			SqlQueryHelper.ExecuteNonQuery(this.connection, string.Format("DROP EVENT SESSION [{0}] ON SERVER", this.Name));
		}
		finally
		{
			this.connection.Close();
			this.connection = null;
		}
	}

	/// <summary>
	/// Polls sys.dm_xe_sessions, spinning between attempts, until the started session is listed,
	/// then stores its address.
	/// </summary>
	public void Start()
	{
		this.SetState("START");
		string address;
		while (!this.TryGetAddress(out address))
		{
			System.Threading.Thread.SpinWait(100000);
		}
		this.Address = address;
	}

	public void Stop()
	{
		this.SetState("STOP");
		this.Address = null;
	}

	/// <summary>
	/// A session counts as running exactly when it has a row in sys.dm_xe_sessions. Address is
	/// updated as a side effect either way.
	/// </summary>
	public bool IsRunning()
	{
		if (this.connection == null)
		{
			throw new InvalidOperationException("The event session is dropped.");
		}

		string address;
		if (this.TryGetAddress(out address))
		{
			this.Address = address;
			return true;
		}
		this.Address = null;
		return false;
	}

	/// <summary>
	/// Returns false, rather than throwing, once the session has been dropped. A missing row and a
	/// zero count also mean absent.
	/// </summary>
	public bool Exists()
	{
		if (this.connection == null)
		{
			return false;
		}

		int? count = null;
		SqlQueryHelper.ExecuteReader(
			this.connection,
			string.Format(
"SELECT\r\n  COUNT(*)\r\nFROM sys.server_event_sessions\r\nWHERE name = '{0}'",
 this.Name),
			delegate(IDataReader r)
			{
				if (r.Read())
				{
					count = r.GetInt32(0);
				}
			});

		if ((count == null) || (count == 0))
		{
			return false;
		}
		return true;
	}

	private void SetState(string descr)
	{
		if (this.connection == null)
		{
			throw new InvalidOperationException("The event session is dropped.");
		}

		if (string.IsNullOrEmpty(this.connection.ConnectionString))
		{
			throw new InvalidOperationException("The event session is not created.");
		}
		SqlQueryHelper.ExecuteNonQuery(this.connection, string.Format("ALTER EVENT SESSION [{0}] ON SERVER STATE = {1}", this.Name, descr));
	}

	/// <summary>
	/// Drops every event and the current target, then re-adds the target pointing at a small
	/// placeholder file in the same directory. For example, "D:\Logs\devart_1a2b" becomes
	/// "D:\Logs\devart.xel", with a 2 MB limit and no rollover files.
	/// </summary>
	private void ResetTarget()
	{
		var alter = new StringBuilder()
			.Append("ALTER EVENT SESSION ")
			.Append('[')
			.Append(this.Name)
			.Append(']')
			.Append(" ON SERVER ");

		foreach (var event_ in this.Events)
		{
			alter
				.Append("DROP EVENT ")
				.Append(event_.Package.Name)
				.Append('.')
				.Append(event_.Name)
				.Append(',');
		}

		alter
			.Remove(alter.Length - 1, 1)
			.Append(';')
			.Append(" ALTER EVENT SESSION ")
			.Append('[')
			.Append(this.Name)
			.Append(']')
			.Append(" ON SERVER DROP TARGET ")
			.Append(this.Target.PackageName)
			.Append('.')
			.Append(this.Target.Name)
			.Append(';')
			.Append(" ALTER EVENT SESSION ")
			.Append('[')
			.Append(this.Name)
			.Append(']')
			.Append(" ON SERVER ADD TARGET ")
			.Append(this.Target.PackageName)
			.Append('.')
			.Append(this.Target.Name)
			.Append("(SET filename=N'")
			.Append(Path.Combine(Path.GetDirectoryName(this.Target.FileName), SessionNamePrefix).Replace("'", "''"))
			.Append(".xel'")
			.Append(",max_file_size=(2),max_rollover_files=(0))");

		try
		{
			SqlQueryHelper.ExecuteNonQuery(this.connection, alter.ToString());
		}
		catch (SqlException)
		{
			// Any SqlException ends the reset quietly; Drop still issues its DROP statement
			// afterwards.
			return;
		}

		// Starting again also refreshes Address through Start.
		if (!this.IsRunning())
		{
			this.Start();
		}
	}

	/// <summary>
	/// Formats the binary address as "0x" followed by two uppercase hex digits per byte, so bytes
	/// 1A 02 give "0x1A02". With no row it returns false and null.
	/// </summary>
	private bool TryGetAddress(out string address)
	{
		string value_ = null;
		var success_ = false;
		SqlQueryHelper.ExecuteReader(
			this.connection,
			string.Format(
"SELECT\r\n  [address]\r\nFROM sys.dm_xe_sessions\r\nWHERE name = '{0}'",
 this.Name),
			delegate(IDataReader reader)
			{
				if (reader.Read())
				{
					var value = (SqlBinary)((SqlDataReader)reader).GetSqlValue(0);
					var bytes = value.Value;

					var builder = new StringBuilder(bytes.Length * 2);
					builder.Append("0x");
					foreach (var b in bytes)
					{
						builder.Append(b.ToString("X2"));
					}
					value_ = builder.ToString();
					success_ = true;
				}
				else
				{
					value_ = null;
					success_ = false;
				}
			});

		address = value_;
		return success_;
	}
}
}
