using System;
using System.IO;
using System.Windows.Forms;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// File > Open, Close, Save and Save As of the main window. Open offers the file types of the
	/// exported document factories and opens the file through the factory of its extension
	/// (DocumentsService.OpenFile); Save writes the active document through its
	/// IPersistFileFormat, asking for the file first on Save As and for a document not yet saved
	/// to a file; Close closes the active document.
	/// </summary>
	internal sealed class FileCommands
	{
		private readonly MainForm mainForm;
		private readonly DocumentsService documents;
		private readonly WindowsService windows;

		public FileCommands(MainForm mainForm, DocumentsService documents, WindowsService windows)
		{
			this.mainForm = mainForm;
			this.documents = documents;
			this.windows = windows;
		}

		/// <summary>
		/// True when the active document saves itself to a file.
		/// </summary>
		public bool CanSave
		{
			get { return windows.ActiveDocument is IPersistFileFormat; }
		}

		public void Open()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Title = ShellSR.OpenFileDialogCaption;
				dialog.Filter = documents.OpenFilter;
				if (dialog.ShowDialog(mainForm) != DialogResult.OK)
				{
					return;
				}
				try
				{
					documents.OpenFile(dialog.FileName);
				}
				catch (Exception ex)
				{
					ServiceManager.HandleException(this, ex);
				}
			}
		}

		/// <summary>
		/// Closes the active document (IDocumentsService.CloseDocument runs its close handling).
		/// </summary>
		public void Close()
		{
			documents.CloseDocument(windows.ActiveDocument, SaveOptions.NoSave);
		}

		public void Save(bool saveAs)
		{
			IDocument document = windows.ActiveDocument;
			IPersistFileFormat persist = document as IPersistFileFormat;
			if (persist == null)
			{
				return;
			}
			string fileName = document.Moniker ?? string.Empty;
			Common.Document.Document fileDocument = document as Common.Document.Document;
			if (saveAs || (fileDocument != null && fileDocument.IsNew) || !Path.IsPathRooted(fileName))
			{
				using (SaveFileDialog dialog = new SaveFileDialog())
				{
					dialog.Filter = string.Join("|", persist.GetFormatList());
					dialog.FileName = Path.GetFileName(fileName);
					if (dialog.ShowDialog(mainForm) != DialogResult.OK)
					{
						return;
					}
					fileName = dialog.FileName;
				}
			}
			try
			{
				persist.Save(fileName, -1, false);
				windows.UpdateCaption(document);
			}
			catch (Exception ex)
			{
				ServiceManager.HandleException(this, ex);
			}
		}
	}
}
