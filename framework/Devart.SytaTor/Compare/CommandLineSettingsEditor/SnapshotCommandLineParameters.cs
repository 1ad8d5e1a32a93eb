namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
	/// <summary>
	/// The values of a snapshot export that its command line carries.
	/// </summary>
	public class SnapshotCommandLineParameters : BaseCommandLineParameters
	{
		/// <summary>
		/// The connection string of the database the snapshot is made of.
		/// </summary>
		public string ConnectionString { get; set; }

		public string Database { get; set; }

		/// <summary>
		/// The snapshot file written.
		/// </summary>
		public string SnapshotFile { get; set; }

		/// <summary>
		/// Whether the snapshot file is compressed.
		/// </summary>
		public bool NeedCompress { get; set; }

		/// <summary>
		/// Whether encrypted objects are decrypted into the snapshot.
		/// </summary>
		public bool NeedDecrypt { get; set; }
	}
}
