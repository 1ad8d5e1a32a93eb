// Replaces DevExpress.XtraEditors.Repository.RepositoryItem (DevExpress, which cannot be had here):
// the settings of an editor (its Properties); the editor that owns them applies each change.
using System;
using System.ComponentModel;

using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItem : Component, ISupportInitialize
	{
		private bool readOnly;
		private DefaultBoolean allowNullInput = DefaultBoolean.Default;
		private int initCount;
		private int lockCount;

		internal event EventHandler Changed;

		/// <summary>
		/// Raised when an editor of the item (e.g. a grid cell's) changed its value.
		/// </summary>
		public event EventHandler EditValueChanged;

		internal void RaiseItemEditValueChanged(object editor)
		{
			EventHandler handler = EditValueChanged;
			if (handler != null)
				handler(editor, EventArgs.Empty);
		}

		public string Name { get; set; }

		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; OnChanged(); }
		}

		public DefaultBoolean AllowNullInput
		{
			get { return allowNullInput; }
			set { allowNullInput = value; OnChanged(); }
		}

		public void BeginInit()
		{
			initCount++;
		}

		public void EndInit()
		{
			if (initCount > 0)
				initCount--;
			OnChanged();
		}

		/// <summary>
		/// Holds back the owning editor's refresh until the matching EndUpdate.
		/// </summary>
		public void BeginUpdate()
		{
			initCount++;
		}

		public void EndUpdate()
		{
			EndInit();
		}

		/// <summary>
		/// True between BeginUpdate (or BeginInit) and the matching end.
		/// </summary>
		public bool IsUpdating
		{
			get { return initCount > 0; }
		}

		/// <summary>
		/// Until the matching UnLockEvents, the owning editor raises no events.
		/// </summary>
		public void LockEvents()
		{
			lockCount++;
		}

		public void UnLockEvents()
		{
			if (lockCount > 0)
				lockCount--;
		}

		/// <summary>
		/// True between LockEvents and UnLockEvents.
		/// </summary>
		public bool IsLockEvents
		{
			get { return lockCount > 0; }
		}

		protected void OnChanged()
		{
			if (initCount > 0)
				return;
			EventHandler handler = Changed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}
	}
}
