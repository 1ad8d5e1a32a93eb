using System;
using System.IO;
using Devart.SytaTor.Interfaces.SchemaTools;

namespace Devart.SytaTor.SchemaTools.SqlServer
{
	/// <summary>
	/// Restores a SQL Server database from a script of it, batch by batch, with the runner of
	/// Execute Script.
	/// </summary>
	internal class SqlRestore : IRestore
	{
		public int Restore(IDataConnectionSupport connectionSupport, string database, string fileName)
		{
			if (string.IsNullOrEmpty(fileName))
			{
				throw new ArgumentNullException("fileName");
			}
			return ScriptRunner.Run(connectionSupport, database, File.ReadAllText(fileName));
		}
	}
}
