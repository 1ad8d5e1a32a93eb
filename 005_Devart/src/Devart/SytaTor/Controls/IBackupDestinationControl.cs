using System;
using System.Collections.Generic;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// Chooses the backup files (and the backup set) a comparison side is read from.
	/// </summary>
	public interface IBackupDestinationControl
	{
		/// <summary>
		/// Raised when the files or the set change.
		/// </summary>
		event EventHandler Changed;

		ICollection<string> BackupFiles { get; set; }

		object BackupSet { get; set; }
	}
}
