/*
 * Hosts the index manager as a document with a single design view, and forwards commands, shortcut
 * context, options and error navigation to the control inside that view. Titles have the form
 * caption, then project name, then the connection in parentheses. When the view's connection
 * changes, the document searches for a moniker no other document uses by adding a counter to the
 * name. Errors go to the shared error list, whose window is shown on the synchronizing thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.Layout;
using Devart.ComponentModel;
using Devart.SytaTor;
using Devart.SytaTor.Interfaces.Documents;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Utils;
using Devart.SytaTor.IndexManager;
using Devart.Shell;
using Devart.Shell.Common.Document;

namespace IndexManagement
{
	internal class IndexManagerDocument : Document, ICommandTarget, IShortcutContextProvider, IErrorProvider, IIntegratedDocument
	{
		/// <summary>
		/// The one control created in the constructor; every view request and command goes through
		/// it.
		/// </summary>
		private readonly IndexManagerDocumentControl _indexManagerView;

		public IndexManagerDocument(string name)
			: base(new DocumentData())
		{
			Name = Moniker = name;
			ImageId = 2900;

			// Document View
			var designDocumentView = new DocumentView(this, "Design", string.Empty, string.Empty, string.Empty, -1);
			_indexManagerView = new IndexManagerDocumentControl(designDocumentView) { Padding = new System.Windows.Forms.Padding(0, 8, 0, 0) };
			// Renames the document whenever the view's connection changes.
			_indexManagerView.IndexManagerView.AddConnectionChanged(OnDocumentCaptionChange);
			designDocumentView.Control = _indexManagerView;
			RegisterView(designDocumentView);
			InitialView = designDocumentView.Name;
		}

		public override IDocumentViewControl CreateViewControl(IDocumentView view)
		{
			// The same control instance is returned for any view, since only the design view is
			// registered.
			return _indexManagerView;
		}

		public override void OnClosing()
		{
			base.OnClosing();

			// Clears the errors this document added through AddError, so none outlive it.
			ServiceManager.ErrorList.RemoveErrors(this);
		}

		public static string ComposeTitle(string databaseName, string tableName, string indexName, IEnumerable<string> compareIndexName)
		{
			// The arguments shift into GetProjectName's slots. For example, ("Conn", "Orders",
			// "IX_A", ["IX_B"]) gives "<caption>: Orders.IX_A - IX_B (Conn)".
			return GetConnectionName(GetProjectName(tableName, indexName, compareIndexName), databaseName);
		}

		private static string GetConnectionName(string projectName, string connectionName)
		{
			// A null or empty connection name adds nothing, because concatenating null yields the
			// project name alone.
			return projectName + (string.IsNullOrEmpty(connectionName) ? null : " (" + connectionName + ")");
		}

		private static string GetProjectName(string databaseName, string tableName, IEnumerable<string> compareIndexName)
		{
			// With no table name the database name is used; a table is shown after its database
			// (Depot.sales.Orders), so two databases' tables get their own titles, a name that already
			// begins with it (a schema's Depot.sales) once, and the compare names after it (a null list
			// counts as empty).
			string projectName = string.IsNullOrEmpty(tableName) ? databaseName : (tableName.StartsWith(databaseName + ".", StringComparison.Ordinal) ? null : databaseName + ".") + (compareIndexName == null || compareIndexName.Count() == 0 ? tableName : tableName + " - " + string.Join("; ", compareIndexName));
			// With an empty project name the title is the bare caption, with no colon.
			return SqlIndexManagerSR.IndexManagerCaption + (!string.IsNullOrEmpty(projectName) ? string.Format(": {0}", projectName) : null);
		}

		public void SetOptions(IndexManagerOptions options)
		{
			_indexManagerView.IndexManagerView.ApplyOptions(options);
		}

		public void OpenLink(IConnectionContext link)
		{
			_indexManagerView.IndexManagerView.SetErrorProvider(this);
			_indexManagerView.IndexManagerView.SelectConnection(link);
		}

		private void OnDocumentCaptionChange(object sender, IConnectionContext link)
		{
			Argument.VerifyNotNull(link, "link");
			// The loop has no exit condition and stops only at a free moniker. Index 0 adds no
			// suffix, then " 1", " 2", and so on.
			for (int index = 0; ; index++)
			{
				// The connection id and schema names fill the table and compare-index slots of
				// GetProjectName. For example, a database, id and schemas A and B give "<caption>:
				// database.id - A; B".
				string name = GetProjectName(link.DatabaseName, link.GetConnectionId(), link.GetSchemaNames()) +
					(index == 0 ? string.Empty : string.Format(" {0}", index));

				// Uniqueness is checked on the full moniker, so the same name under different
				// connections needs no counter.
				string moniker = GetConnectionName(name, link.GetDataConnection() == null ? string.Empty : link.GetDataConnection().GetDefaultName());
				// This document's own moniker is free for it, so a repeated change keeps the title.
				IDocument found = ServiceManager.Documents.FindDocument(moniker);
				if (found == null || found == this)
				{
					Name = name;
					Moniker = moniker;

					break;
				}
			}
			// Without a data connection the category stays Guid.Empty.
			CategoryId = (link?.GetDataConnection() == null) ? Guid.Empty : CategoryHelper.Instances[Constants.SqlProviderId].GetCategoryId(link.GetDataConnection().ServerIdentity, link.DatabaseName, false);
		}

		public string ShortcutContext { get {return _indexManagerView.IndexManagerView.ShortcutContext;} }

		public CommandStatus UpdateCommand(ICommand command, object arg)
		{
			return _indexManagerView.IndexManagerView.UpdateCommand(command, arg);
		}

		public CommandStatus InvokeCommand(ICommand command, object arg)
		{
			return _indexManagerView.IndexManagerView.InvokeCommand(command, arg);
		}

		public IError AddError(ErrorCategory category, string description, string fixSuggestion, object data)
		{
			// Data that is not an IndexItem leaves the error without an index.
			var error = new IndexManagerError(this, category, description, Moniker, data as IndexItem);
			ServiceManager.ErrorList.Add(error);
			var syncInvoke = ServiceManager.SyncInvoke;
			System.Action showErrorList = () => { ServiceManager.ErrorList.Window.Show(); };
			// Off the synchronizing thread, the window is shown through BeginInvoke, and EndInvoke
			// waits until that has run.
			if (syncInvoke.InvokeRequired)
			{
				IAsyncResult result = syncInvoke.BeginInvoke(showErrorList, null);
				syncInvoke.EndInvoke(result);
			}
			else
			{
				showErrorList();
			}
			return error;
		}

		public void NavigateToError(IError error)
		{
			// The error is cast to IndexManagerError, so it must have come from AddError.
			_indexManagerView.IndexManagerView.GetPresenter().ShowItemRow(((IndexManagerError)error).GetIndex());
		}

		/// <summary>
		/// Removing an error needs no cleanup here.
		/// </summary>
		public void OnRemoveError(IError error)
		{
		}

		public bool CanNavigate(IError error)
		{
			return true;
		}
	}
}
