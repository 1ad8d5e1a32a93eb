using System;
using System.Drawing;
using System.Reflection;
using Devart.Shell;
using Devart.Shell.Common.Document;
using Devart.SytaTor.QueryProfiler;

namespace Devart.SytaTor
{
	/// <summary>
	/// A SQL document: its text is the SQL, run on its connection and database. It is the code
	/// editor of its window, so the language service (when the host has one) attaches its source
	/// to it when it is made. The errors it reports go to the shell's error list, each at its span
	/// of the text.
	/// </summary>
	public class SqlDocument : TextDocument, ISqlDocument, ICodeEditor, IErrorProvider, IPersistFileFormat
	{
		private readonly CommandTarget commandTarget = new CommandTarget();
		private System.Windows.Forms.Control profilerControl;

		public SqlDocument(string moniker, IDocumentData documentData)
			: base(moniker, documentData)
		{
			// The query profiler's command (QueryProfilerModule registers it).
			commandTarget.RegisterCommandHandlers("ProfileQuery", "QueryProfiler", delegate { ProfileQuery(); }, delegate(ICommand command, ref CommandStatus status, object instance)
			{
				command.Visible = true;
				command.Enabled = Connection != null;
				status = CommandStatus.Handled;
			});
			ILanguageService languageService = ServiceManager.GetService<ILanguageService>();
			if (languageService != null)
			{
				languageService.CreateEditorSource(this);
			}
		}

		public string Sql
		{
			get { return Text; }
			set { Text = value; }
		}

		/// <summary>
		/// The connection the document's SQL runs on; null for a document without one.
		/// </summary>
		public IDataConnection Connection { get; set; }

		/// <summary>
		/// The database the document's SQL runs in; null for the connection's default.
		/// </summary>
		public string Database { get; set; }

		public IEditorSource EditorSource { get; set; }

		public event EventHandler<TextMouseEventArgs> MouseAction;

		public bool IsEmpty
		{
			get { return TextLength == 0; }
		}

		/// <summary>
		/// The caret: X = column, Y = line, both from 0.
		/// </summary>
		public Point CaretPosition
		{
			get
			{
				int line = GetLineFromCharIndex(SelectionStart);
				return new Point(SelectionStart - GetFirstCharIndexFromLine(line), line);
			}
		}

		public Point PosToClient(int x, int y)
		{
			int index = GetFirstCharIndexFromLine(y);
			return GetPositionFromCharIndex(index < 0 ? 0 : index + x);
		}

		public bool IsPropertySupported(string name)
		{
			return FindProperty(name) != null;
		}

		public void SetProperty(string name, object value)
		{
			PropertyInfo property = FindProperty(name);
			if (property != null)
			{
				property.SetValue(this, value, null);
			}
		}

		public object GetProperty(string name)
		{
			PropertyInfo property = FindProperty(name);
			return property != null ? property.GetValue(this, null) : null;
		}

		/// <summary>
		/// The document handles its own commands (Profile Query) while it is the active one.
		/// </summary>
		public CommandStatus UpdateCommand(ICommand command, object instance)
		{
			return commandTarget.UpdateCommand(command, instance);
		}

		public CommandStatus InvokeCommand(ICommand command, object instance)
		{
			return commandTarget.InvokeCommand(command, instance);
		}

		/// <summary>
		/// Profiles the document's SQL on its connection, in its database, with the query profiler
		/// of the connection's provider and shows the result in the profiler's results control
		/// below the text; the control's history keeps the document's earlier runs.
		/// </summary>
		public void ProfileQuery()
		{
			IDataConnectionSupport connectionSupport = Connection.ConnectionSupport;
			if (!connectionSupport.IsOpen)
			{
				connectionSupport.Open();
			}
			IIocContainer container = ServiceManager.GetContainer(connectionSupport.Provider);
			IQueryProfiler profiler = container.Resolve<IQueryProfiler>();
			profiler.Database = Database;
			IQueryProfilerElement result = profiler.Start(connectionSupport, Sql, false);
			if (profilerControl == null)
			{
				profilerControl = (System.Windows.Forms.Control)container.Resolve<IQueryProfilerControl>();
				profilerControl.Dock = System.Windows.Forms.DockStyle.Bottom;
				profilerControl.Height = Parent.Height * 2 / 3;
				// Docked before the text, which fills what is left of the window.
				Parent.Controls.Add(profilerControl);
			}
			((IQueryProfilerDocumentView)profilerControl).ShowItem(result, ProfilerElementType.Plan);
		}

		/// <summary>
		/// Writes the SQL to the file (File > Save); the document then is that file's.
		/// </summary>
		public void Save(string fileName, int codePage, bool copy)
		{
			System.IO.File.WriteAllText(fileName, Sql);
			if (!copy)
			{
				Moniker = fileName;
			}
		}

		public string[] GetFormatList()
		{
			return new[] { "SQL Files (*.sql)|*.sql" };
		}

		/// <summary>
		/// Puts an entry for the document on the shell's error list; data is the entry's span of
		/// the text (a TextSpan, lines and columns from 0), the file the document's moniker.
		/// </summary>
		public IError AddError(ErrorCategory category, string description, string fixSuggestion, object data)
		{
			Error error = new Error(this, category, description, Moniker, data is TextSpan ? (TextSpan)data : TextSpan.Empty);
			IErrorListService errorList = ServiceManager.ErrorList;
			if (errorList != null)
			{
				errorList.Add(error);
			}
			return error;
		}

		public bool CanNavigate(IError error)
		{
			return error != null && !error.Span.IsEmpty && !IsDisposed;
		}

		/// <summary>
		/// Shows the document's window and selects the entry's span in the text.
		/// </summary>
		public void NavigateToError(IError error)
		{
			if (Window != null)
			{
				Window.Show();
			}
			int start = GetCharIndex(error.Span.Start);
			Select(start, Math.Max(0, GetCharIndex(error.Span.End) - start));
			ScrollToCaret();
			Focus();
		}

		public void OnRemoveError(IError error)
		{
		}

		private int GetCharIndex(Point position)
		{
			int index = GetFirstCharIndexFromLine(position.Y);
			return index < 0 ? TextLength : Math.Min(TextLength, index + position.X);
		}

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp(e);
			EventHandler<TextMouseEventArgs> handler = MouseAction;
			if (handler != null)
			{
				handler(this, new TextMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
			}
		}

		/// <summary>
		/// The document's connection is its own (not in the connection list): it closes with the
		/// document, and so do its entries on the error list.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && Connection != null)
			{
				Connection.ConnectionSupport.Close();
			}
			if (disposing && ServiceManager.ErrorList != null)
			{
				ServiceManager.ErrorList.RemoveErrors(this);
			}
			if (disposing && profilerControl != null)
			{
				profilerControl.Dispose();
			}
			base.Dispose(disposing);
		}

		private PropertyInfo FindProperty(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}
			PropertyInfo property = GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			return property != null && property.CanWrite && property.GetIndexParameters().Length == 0 ? property : null;
		}
	}
}
