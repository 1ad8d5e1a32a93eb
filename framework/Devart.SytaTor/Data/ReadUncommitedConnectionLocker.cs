using System.Data;

namespace Devart.SytaTor.Data
{
	/// <summary>
	/// The "ReadUncommitedConnectionLocker": reads on the locked connection run under READ
	/// UNCOMMITTED, so they take no shared locks; unlocking sets READ COMMITTED back.
	/// </summary>
	public class ReadUncommitedConnectionLocker : IConnectionLocker
	{
		public const string Name = "ReadUncommitedConnectionLocker";

		public void Lock(IDbConnectionExtension connection)
		{
			Execute(connection, "SET TRANSACTION ISOLATION LEVEL READ UNCOMMITTED");
		}

		public void Unlock(IDbConnectionExtension connection)
		{
			Execute(connection, "SET TRANSACTION ISOLATION LEVEL READ COMMITTED");
		}

		private static void Execute(IDbConnectionExtension connection, string commandText)
		{
			using (IDbCommand command = connection.CreateCommand())
			{
				command.CommandText = commandText;
				command.ExecuteNonQuery();
			}
		}
	}
}
