using System;
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.Data;

namespace Devart.SytaTor.SchemaTools
{
	/// <summary>
	/// Runs a script on a connection batch by batch (GO ends a batch), the way Execute Script
	/// and the restore from a script run it.
	/// </summary>
	public static class ScriptRunner
	{
		/// <summary>
		/// Runs the script's batches on a connection of the connection support in database (null
		/// or empty: the connection's own database, so the script's USE statements decide);
		/// returns the number of batches run. A batch that fails stops the script.
		/// </summary>
		public static int Run(IDataConnectionSupport connectionSupport, string database, string scriptText)
		{
			if (connectionSupport == null)
			{
				throw new ArgumentNullException("connectionSupport");
			}
			if (!connectionSupport.IsOpen)
			{
				connectionSupport.Open();
			}
			IDbScript script = connectionSupport.CreateScript(scriptText ?? string.Empty);
			int batches = script.Statements.Count;
			LockConnectionContext context = new LockConnectionContext();
			if (!string.IsNullOrEmpty(database))
			{
				context.SetDatabase(database, connectionSupport);
			}
			IDbConnectionExtension connection = connectionSupport.LockConnection(context);
			try
			{
				script.Connection = connection;
				script.Execute();
			}
			finally
			{
				connectionSupport.UnlockConnection(connection);
			}
			return batches;
		}
	}
}
