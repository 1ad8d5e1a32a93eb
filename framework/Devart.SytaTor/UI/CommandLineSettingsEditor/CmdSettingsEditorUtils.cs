using System.Windows.Forms;
using Devart.Shell;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor
{
	/// <summary>
	/// Dialogs of the command-line settings editors.
	/// </summary>
	public static class CmdSettingsEditorUtils
	{
		/// <summary>
		/// Asks for a file to save to, starting at currentPath; args[0] is the file filter. False
		/// when the user cancels.
		/// </summary>
		public static bool GetSaveFileDialogValue(out object newValue, string currentPath, params object[] args)
		{
			newValue = null;
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.FileName = currentPath ?? string.Empty;
				if (args != null && args.Length > 0 && args[0] is string)
				{
					dialog.Filter = (string)args[0];
				}
				IWin32Window owner = ServiceManager.Windows != null ? ServiceManager.Windows.DialogOwner : null;
				if (dialog.ShowDialog(owner) != DialogResult.OK)
				{
					return false;
				}
				newValue = dialog.FileName;
				return true;
			}
		}

		/// <summary>
		/// Asks for an existing file, starting at currentPath's folder; args[0] is the file filter.
		/// False when the user cancels.
		/// </summary>
		public static bool GetOpenFileDialogValue(out object newValue, string currentPath, params object[] args)
		{
			newValue = null;
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				if (!string.IsNullOrEmpty(currentPath))
				{
					dialog.InitialDirectory = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(currentPath));
				}
				if (args != null && args.Length > 0 && args[0] is string)
				{
					dialog.Filter = (string)args[0];
				}
				IWin32Window owner = ServiceManager.Windows != null ? ServiceManager.Windows.DialogOwner : null;
				if (dialog.ShowDialog(owner) != DialogResult.OK)
				{
					return false;
				}
				newValue = dialog.FileName;
				return true;
			}
		}

		/// <summary>
		/// Asks for a folder, starting at currentPath. False when the user cancels.
		/// </summary>
		public static bool GetFolderBrowserDialogValue(out object newValue, string currentPath)
		{
			newValue = null;
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.SelectedPath = currentPath ?? string.Empty;
				IWin32Window owner = ServiceManager.Windows != null ? ServiceManager.Windows.DialogOwner : null;
				if (dialog.ShowDialog(owner) != DialogResult.OK)
				{
					return false;
				}
				newValue = dialog.SelectedPath;
				return true;
			}
		}
	}
}
