using System;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Data;
using Devart.Shell.IDE.UI.Forms;
using Devart.SytaTor.DbObjects;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// Base of the Security Manager's editor pages: it holds the edited object (LocalObject),
	/// tells loading (Loading) from the user's edits, and marks the page changed (WasChanged).
	/// </summary>
	public class SecurityEditorPage : XtraUserControl, IEditorPage
	{
		private int loadingCount;
		private readonly System.ComponentModel.Container pageComponents = new System.ComponentModel.Container();

		public SecurityEditorPage()
		{
			Dock = DockStyle.Fill;
		}

		public virtual string Id => "General";

		public PageState State { get; set; }

		public DbSecurityEditor Editor { get; set; }

		/// <summary>
		/// Raised when the page marks itself changed.
		/// </summary>
		public event EventHandler DbObjectChanged;

		private bool wasChanged;

		public bool WasChanged
		{
			get { return wasChanged; }
			set
			{
				wasChanged = value;
				if (value && DbObjectChanged != null)
				{
					DbObjectChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// The object the page edits (the editor's local copy).
		/// </summary>
		public DbObject LocalObject { get; private set; }

		private IIocContainer iocContainer;

		/// <summary>
		/// The container of the edited object's provider (the editor's, unless set).
		/// </summary>
		public IIocContainer IocContainer
		{
			get
			{
				if (iocContainer != null)
				{
					return iocContainer;
				}
				if (Editor != null && Editor.Container != null)
				{
					return Editor.Container;
				}
				return ServiceManager.GetContainer(LocalObject != null && LocalObject.ConnectionSupport != null ? LocalObject.ConnectionSupport.Provider : Constants.SqlProviderId);
			}
			set
			{
				iocContainer = value;
			}
		}

		/// <summary>
		/// Components that live as long as the page.
		/// </summary>
		protected System.ComponentModel.IContainer Components => pageComponents;

		/// <summary>
		/// True while the page fills its controls from the object.
		/// </summary>
		public bool Loading => loadingCount > 0;

		public void LoadToControls(DbObject localObject)
		{
			BeginLoading();
			try
			{
				LoadToControlsInternal(localObject);
			}
			finally
			{
				EndLoading();
			}
		}

		protected virtual void LoadToControlsInternal(DbObject localObject)
		{
			LocalObject = localObject;
		}

		protected void BeginLoading()
		{
			loadingCount++;
		}

		protected void EndLoading()
		{
			if (loadingCount > 0)
			{
				loadingCount--;
			}
		}

		/// <summary>
		/// Applies a user's edit to the object and marks the page changed; nothing while loading.
		/// </summary>
		protected virtual void SetPropertyByAction(ActionDelegate action)
		{
			if (Loading || LocalObject == null)
			{
				return;
			}
			action();
			WasChanged = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				pageComponents.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
