using Devart.ComponentModel;
using Devart.Shell;

namespace Devart.SytaTor.Copilot.Data
{
	/// <summary>
	/// What a conversation works on: the provider's container, the connection and its database.
	/// </summary>
	public class CopilotContext
	{
		public CopilotContext(IIocContainer container, IDataConnection connection, string database)
		{
			Container = Argument.VerifyNotNull(container, "container");
			Connection = Argument.VerifyNotNull(connection, "connection");
			Database = database;
		}

		public IIocContainer Container { get; private set; }

		public IDataConnection Connection { get; private set; }

		/// <summary>
		/// The database the tools read (null: the connection's own).
		/// </summary>
		public string Database { get; private set; }
	}
}
