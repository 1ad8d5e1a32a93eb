using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// The windows of the GUI host: the tool windows are the exported [ToolWindow] controls,
	/// created on first use and shown in the main window's bottom area; a document window is a tab
	/// of the document area; dialogs belong to the main window.
	/// </summary>
	internal sealed class WindowsService : IWindowsService
	{
		private readonly MainForm mainForm;
		private readonly Func<IEnumerable<Type>> exports;
		private readonly Dictionary<Guid, ToolWindowHost> toolWindows = new Dictionary<Guid, ToolWindowHost>();
		private readonly Dictionary<IDocument, ToolWindowHost> documentWindows = new Dictionary<IDocument, ToolWindowHost>();

		public WindowsService(MainForm mainForm, Func<IEnumerable<Type>> exports)
		{
			this.mainForm = mainForm;
			this.exports = exports;
		}

		public IWin32Window DialogOwner
		{
			get { return mainForm; }
		}

		/// <summary>
		/// The document's window: a tab captioned with its title (GetCaption), again whenever the
		/// document tells of a new one, holding the document itself when it is a control.
		/// </summary>
		public IToolWindow CreateDocumentWindow(IDocument document)
		{
			ToolWindowHost host;
			if (!documentWindows.TryGetValue(document, out host))
			{
				Control control = document as Control;
				Common.Document.Document viewDocument = document as Common.Document.Document;
				if (control == null && viewDocument != null)
				{
					// A document with views shows the control of its initial view.
					IDocumentView view = viewDocument.GetInitialView();
					control = view != null ? (view.Control ?? viewDocument.CreateViewControl(view) as Control) : null;
				}
				if (control == null)
				{
					control = new Label { Text = document.Moniker, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
				}
				host = new ToolWindowHost(mainForm, control, GetCaption(document), true);
				documentWindows.Add(document, host);
				if (viewDocument != null)
				{
					viewDocument.PropertyChanged += (sender, e) =>
					{
						if (e.PropertyName == "Moniker")
						{
							UpdateCaption(document);
						}
					};
				}
				SetWindow(document, host);
				// A document a module made itself is open from now on, so FindDocument finds it.
				DocumentsService documents = ServiceManager.TryGetService<IDocumentsService>() as DocumentsService;
				if (documents != null)
				{
					documents.AddOpened(document);
				}
			}
			host.Show();
			return host;
		}

		/// <summary>
		/// Takes the document's window away (IDocumentsService.CloseDocument).
		/// </summary>
		public void CloseDocumentWindow(IDocument document)
		{
			ToolWindowHost host;
			if (documentWindows.TryGetValue(document, out host))
			{
				host.Close();
				documentWindows.Remove(document);
				SetWindow(document, null);
			}
		}

		/// <summary>
		/// The document of the selected document tab; null when none is open.
		/// </summary>
		public IDocument ActiveDocument
		{
			get
			{
				Control active = mainForm.ActiveDocumentControl;
				foreach (KeyValuePair<IDocument, ToolWindowHost> window in documentWindows)
				{
					if (active != null && window.Value.Control == active)
					{
						return window.Key;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Captions the document's tab with its title again (after Save As).
		/// </summary>
		public void UpdateCaption(IDocument document)
		{
			ToolWindowHost host;
			if (documentWindows.TryGetValue(document, out host))
			{
				host.Caption = GetCaption(document);
			}
		}

		/// <summary>
		/// A file document (its moniker a file's full path) is titled with the file's name; another
		/// document with its whole moniker.
		/// </summary>
		private static string GetCaption(IDocument document)
		{
			string moniker = document.Moniker ?? string.Empty;
			return System.IO.Path.IsPathRooted(moniker) ? System.IO.Path.GetFileName(moniker) : moniker;
		}

		/// <summary>
		/// Tells the document (IDocument.Window) the window it is shown in.
		/// </summary>
		private static void SetWindow(IDocument document, IWindow window)
		{
			Common.Document.Document viewDocument = document as Common.Document.Document;
			if (viewDocument != null)
			{
				viewDocument.Window = window;
			}
			Common.Document.TextDocument textDocument = document as Common.Document.TextDocument;
			if (textDocument != null)
			{
				textDocument.Window = window;
			}
		}

		/// <summary>
		/// The windows of the View menu, by caption: the exported tool windows that no command
		/// shows (a command that shows a window carries the window's image), then the error list.
		/// </summary>
		internal IEnumerable<KeyValuePair<string, Func<IToolWindow>>> GetViewWindows(IEnumerable<CommandDefinition> commands)
		{
			HashSet<int> images = new HashSet<int>(commands.Select(c => c.ImageId));
			foreach (Type type in exports())
			{
				ToolWindowAttribute attribute = (ToolWindowAttribute)Attribute.GetCustomAttribute(type, typeof(ToolWindowAttribute), false);
				Guid id;
				if (attribute != null && Guid.TryParse(attribute.Id, out id) && !images.Contains(attribute.ImageId))
				{
					yield return new KeyValuePair<string, Func<IToolWindow>>(attribute.GetCaption(), () => FindToolWindow(id));
				}
			}
			yield return new KeyValuePair<string, Func<IToolWindow>>(ShellSR.ErrorListCaption, () => ServiceManager.ErrorList.Window);
		}

		public IToolWindow FindToolWindow(Guid id)
		{
			ToolWindowHost host;
			if (toolWindows.TryGetValue(id, out host))
			{
				return host;
			}
			foreach (Type type in exports())
			{
				ToolWindowAttribute attribute = (ToolWindowAttribute)Attribute.GetCustomAttribute(type, typeof(ToolWindowAttribute), false);
				Guid windowId;
				if (attribute == null || !Guid.TryParse(attribute.Id, out windowId) || windowId != id || !typeof(Control).IsAssignableFrom(type))
				{
					continue;
				}
				host = new ToolWindowHost(mainForm, (Control)Activator.CreateInstance(type, true), attribute.GetCaption());
				toolWindows.Add(id, host);
				return host;
			}
			return null;
		}
	}
}
