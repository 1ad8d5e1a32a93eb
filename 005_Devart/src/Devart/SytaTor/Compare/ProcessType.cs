namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The steps of a snapshot or scripts folder export, as its progress names them.
	/// </summary>
	public enum ProcessType
	{
		/// <summary>
		/// The objects of the source are read.
		/// </summary>
		Reading,

		/// <summary>
		/// Encrypted modules are decrypted.
		/// </summary>
		Decrypt,

		/// <summary>
		/// The snapshot or the scripts are written.
		/// </summary>
		Writing,

		Undecryption = Decrypt
	}
}
