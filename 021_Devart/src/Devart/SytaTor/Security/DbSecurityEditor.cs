using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Data;
using Devart.Shell.IDE.UI.Forms;
using Devart.Shell.UI.Forms;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Data;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.UI.Forms;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// The page list of an object editor and the object it edits: Reload takes the object as the
	/// database has it (GetDbObject) and gives the pages a copy to edit (LocalObject);
	/// GetCurrentAlterText scripts the difference and SaveChanges applies it over the object's
	/// connection.
	/// </summary>
	public class DbSecurityEditor
	{
		private readonly EditorPageInfoCollection<EditorPageInfo> editorPages = new EditorPageInfoCollection<EditorPageInfo>();
		private DbObject dbObject;
		private IOptionGroup synchronizationOptions;

		protected DbObject localObject;

		public DbSecurityEditor(IIocContainer container)
		{
			Container = container;
			editorPages.Add("General", new EditorPageInfo("General", GlossaryRes.General, -1, null));
		}

		public IIocContainer Container { get; private set; }

		public ISecurityManager SecurityManager { get; set; }

		public DbSecurityEditorControl EditorControl { get; set; }

		/// <summary>
		/// The tree the edited object is shown in (set by the Security Manager).
		/// </summary>
		public IHierarchy Hierarchy { get; set; }

		public EditorPageInfoCollection<EditorPageInfo> EditorPages => editorPages;

		public DbObject LocalObject => localObject;

		public IEditorPage ActiveEditorPage { get; set; }

		/// <summary>
		/// True when a page holds a change not saved yet.
		/// </summary>
		public bool IsModified => editorPages.PageInfos.Any(p => p.EditorPage != null && p.EditorPage.WasChanged);

		protected IComparisonService ComparisonService => Container != null && Container.IsRegistered<IComparisonService>() ? Container.Resolve<IComparisonService>() : null;

		/// <summary>
		/// The comparison options of the comparison service, as TuneSynchronizationOptions sets
		/// them.
		/// </summary>
		protected IOptionGroup SynchronizationOptions
		{
			get
			{
				if (synchronizationOptions == null)
				{
					IComparisonService service = ComparisonService;
					IOptionGroup options = service != null && service.Container != null && service.Container.IsRegistered<ISchemaComparisonOptions>()
						? (IOptionGroup)service.Container.Resolve<ISchemaComparisonOptions>()
						: new SchemaComparisonOptions();
					TuneSynchronizationOptions(options);
					synchronizationOptions = options;
				}
				return synchronizationOptions;
			}
		}

		/// <summary>
		/// The object as the database has it.
		/// </summary>
		public DbObject GetDbObject()
		{
			return dbObject;
		}

		/// <summary>
		/// Edits the object: the pages get a copy of it and load again when shown.
		/// </summary>
		public virtual void Reload(IDbObject dbObject, bool reDescribe)
		{
			this.dbObject = (DbObject)dbObject;
			localObject = dbObject == null ? null : (DbObject)dbObject.CloneTo(null);
			foreach (EditorPageInfo info in editorPages.PageInfos)
			{
				if (info.EditorPage != null)
				{
					info.EditorPage.State = PageState.NotDefined;
					info.EditorPage.WasChanged = false;
				}
			}
			if (ActiveEditorPage != null && localObject != null)
			{
				LoadToControlsPage(this, ActiveEditorPage, false);
			}
		}

		/// <summary>
		/// The page of the list entry, made on first use.
		/// </summary>
		public IEditorPage GetEditorPage(string name)
		{
			EditorPageInfo info = editorPages[name];
			if (info == null || info.EditorPageType == null)
			{
				return null;
			}
			if (info.EditorPage == null)
			{
				info.EditorPage = (IEditorPage)Activator.CreateInstance(info.EditorPageType, true);
				info.EditorPage.Editor = this;
			}
			return info.EditorPage;
		}

		/// <summary>
		/// Loads the local object into the page unless it holds it already (force: always).
		/// </summary>
		public void LoadToControlsPage(object sender, IEditorPage page, bool force)
		{
			if (page == null || localObject == null)
			{
				return;
			}
			if (force || page.State != PageState.Loaded)
			{
				page.LoadToControls(localObject);
				page.State = PageState.Loaded;
			}
		}

		/// <summary>
		/// Whether the edited object may be of another database than the one first shown.
		/// </summary>
		protected virtual bool CanChangeDatabase()
		{
			return false;
		}

		protected virtual void TuneSynchronizationOptions(IOptionGroup options)
		{
		}

		/// <summary>
		/// The script that makes the database object into the edited one.
		/// </summary>
		public virtual string GetCurrentAlterText(bool toUpdateDatabase)
		{
			return localObject == null ? string.Empty : localObject.GetAlterText(dbObject);
		}

		/// <summary>
		/// The script that creates the edited object.
		/// </summary>
		public virtual string GetCurrentDdlText(bool toUpdateDatabase)
		{
			return localObject == null ? string.Empty : localObject.GetAlterText(null);
		}

		/// <summary>
		/// Runs the alter script over the object's connection, batch by batch, and forgets what
		/// was read of the connection's security, so that the next reading shows the result.
		/// Returns the script run (empty when nothing changed).
		/// </summary>
		public virtual string SaveChanges()
		{
			if (localObject == null)
			{
				return string.Empty;
			}
			string script = GetCurrentAlterText(true);
			IList<string> batches = SqlSecurityScriptBuilder.SplitBatches(script);
			if (batches.Count == 0)
			{
				return string.Empty;
			}
			IDataConnectionSupport connectionSupport = localObject.ConnectionSupport;
			IDbConnectionExtension connection = connectionSupport.LockConnection(new LockConnectionContext().SetDatabase(connectionSupport));
			try
			{
				foreach (string batch in batches)
				{
					using (IDbCommand command = connection.CreateCommand())
					{
						command.CommandText = batch;
						command.ExecuteNonQuery();
					}
				}
			}
			finally
			{
				connectionSupport.UnlockConnection(connection);
			}
			foreach (EditorPageInfo info in editorPages.PageInfos)
			{
				if (info.EditorPage != null)
				{
					info.EditorPage.WasChanged = false;
				}
			}
			if (SecurityManager != null)
			{
				SecurityManager.ResetSecurityObject(connectionSupport);
			}
			return script;
		}
	}
}
