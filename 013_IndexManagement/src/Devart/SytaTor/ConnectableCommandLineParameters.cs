namespace Devart.SytaTor
{
	/// <summary>
	/// The command-line values of a command that works on a server: the connection, the database
	/// and the password, which the connection string does not keep.
	/// </summary>
	public class ConnectableCommandLineParameters : BaseCommandLineParameters
	{
		private bool needAssemblyName = true;

		/// <summary>
		/// The connection whose connection string the "connection" option gets; null when none
		/// is chosen.
		/// </summary>
		public IDataConnectionSupport Connection { get; set; }

		public string DatabaseName { get; set; }

		public string Password { get; set; }

		/// <summary>
		/// True (the default) when the command-line text begins with the path of the command-line
		/// program; false renders the options alone.
		/// </summary>
		public bool NeedAssemblyName
		{
			get { return needAssemblyName; }
			set { needAssemblyName = value; }
		}
	}
}
