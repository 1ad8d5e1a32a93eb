using System;
using System.Windows.Forms;

namespace Devart.SytaTor
{
	/// <summary>
	/// Base of the values that a command-line settings editor collects for one command and that
	/// its command-line generator writes as options.
	/// </summary>
	public abstract class BaseCommandLineParameters
	{
		/// <summary>
		/// The provider whose connections the command uses.
		/// </summary>
		public Guid ProviderId { get; set; }

		/// <summary>
		/// The window that owns the dialogs the editor opens (the editor form).
		/// </summary>
		public IWin32Window Parent { get; set; }
	}
}
