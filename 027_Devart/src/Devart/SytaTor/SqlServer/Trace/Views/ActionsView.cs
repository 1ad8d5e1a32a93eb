using GDzv;
namespace Devart.SytaTor.SqlServer.Trace.Views
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using System.Windows.Forms;

	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;

	using Devart.ComponentModel;
	using Devart.Shell;
	using Devart.Shell.Controls;
	using Devart.Windows.Forms.Data;

	/// <summary>
	/// The Actions page: the server's actions (global fields) with a tick for each one the session
	/// collects with every event, and the description of the focused action.
	/// </summary>
	public class ActionsView : ScalableControl, IWizardActionPage, IWaitable
	{
		private TraceModel wizardModel;
		private WaitOverlayControlHandle waitHandle;

		private GroupControl groupControl;
		private FilterEdit filterControl;
		private GridControl gridControl;
		private ActionsGridView gridView;
		private GridColumn columnChecked;
		private GridColumn columnName;
		private LabelControl lbDescription;
		private RepositoryItemCheckEdit checkEdit;

		public ActionsView()
		{
			InitializeComponent();
		}

		TraceModel IWizardActionPage.TraceModel
		{
			set
			{
				Argument.VerifyNotNull(value, "value");
				wizardModel = value;
				// The first view to receive the model becomes the view the actions part reports to.
				if (wizardModel.Actions.ActionsView == null)
					wizardModel.Actions.ActionsView = this;
			}
		}

		public bool IsWaiting
		{
			get { return waitHandle != null; }
		}

		public void BeginWait()
		{
			waitHandle = WaitOverlayControl.Show(this, 0);
		}

		public void EndWait()
		{
			WaitOverlayControl.Close(ref waitHandle);
		}

		void IWizardActionPage.OnEnter()
		{
			// The actions are read from the server once per connection; OnReady shows them.
			wizardModel.Actions.UpdateActions();
		}

		void IWizardActionPage.OnLeave()
		{
			if (gridView.IsEditing)
				gridView.CloseEditor();
		}

		void IWizardActionPage.OnReady()
		{
			// The part can report after the page has been disposed; the grid is not touched then.
			if (IsDisposed)
				return;

			gridControl.BeginUpdate();
			// The list is rebuilt in place by each load, so it is bound again to show the new rows.
			gridControl.DataSource = null;
			gridControl.DataSource = new BindingList<MyAction>(wizardModel.Actions.Actions);
			gridControl.EndUpdate();
			filterControl.UpdateFilter();
			UpdateDescription();
		}

		/// <summary>
		/// Ticks or clears an action by its name; false when the server has no such action.
		/// </summary>
		internal bool CheckAction(string name, bool check)
		{
			MyAction action = wizardModel.Actions.Actions.FirstOrDefault(a => string.Equals(((EventAction)a).Name, name, StringComparison.OrdinalIgnoreCase));
			if (action == null)
				return false;
			action.Checked = check;
			gridControl.RefreshDataSource();
			return true;
		}

		private void UpdateDescription()
		{
			MyAction action = gridView.GetFocusedRow() as MyAction;
			lbDescription.Text = action == null ? string.Empty : action.Description;
		}

		private void OnFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			UpdateDescription();
		}

		private void OnApplyFilter(object sender, ApplyFilterEventArgs e)
		{
			FilterControlUtils.ApplyGridFilter(gridView, e, false);
		}

		private void OnCheckedChanged(object sender, EventArgs e)
		{
			// The tick goes into the row at once, not when the cell loses focus.
			if (gridView.IsEditing)
				gridView.PostEditor();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				WaitOverlayControl.Close(ref waitHandle);
				gridControl.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			groupControl = new GroupControl();
			filterControl = new FilterEdit();
			gridControl = new GridControl();
			gridView = new ActionsGridView();
			columnChecked = new GridColumn();
			columnName = new GridColumn();
			lbDescription = new LabelControl();
			checkEdit = new RepositoryItemCheckEdit();
			SuspendLayout();

			checkEdit.EditValueChanged += new EventHandler(OnCheckedChanged);

			columnChecked.FieldName = "Checked";
			columnChecked.Name = "Checked";
			columnChecked.Caption = " ";
			columnChecked.ColumnEdit = checkEdit;
			columnChecked.Width = 30;
			columnChecked.Visible = true;

			columnName.FieldName = "Name";
			columnName.Name = "Name";
			columnName.Caption = "Action";
			columnName.OptionsColumn.AllowEdit = false;
			columnName.Visible = true;

			gridControl.MainView = gridView;
			gridControl.Dock = DockStyle.Fill;
			gridControl.Name = "gridControl";
			gridView.GridControl = gridControl;
			gridView.Columns.AddRange(new GridColumn[] { columnChecked, columnName });
			gridView.OptionsView.ShowGroupPanel = false;
			gridView.OptionsView.ShowIndicator = false;
			gridView.OptionsFind.FindFilterColumns = "Name";
			gridView.FocusedRowChanged += new FocusedRowChangedEventHandler(OnFocusedRowChanged);

			filterControl.Dock = DockStyle.Top;
			filterControl.Name = "filterControl";
			filterControl.ShowCount = true;
			filterControl.ToolTip = "Type to filter the actions";
			filterControl.ApplyFilter += new EventHandler<ApplyFilterEventArgs>(OnApplyFilter);

			lbDescription.Dock = DockStyle.Bottom;
			lbDescription.AutoSizeMode = LabelAutoSizeMode.Vertical;
			lbDescription.Name = "lbDescription";

			groupControl.Dock = DockStyle.Fill;
			groupControl.Name = "groupControl";
			groupControl.Text = "Select the actions (global fields) to collect with every event";
			groupControl.Controls.Add(gridControl);
			groupControl.Controls.Add(filterControl);
			groupControl.Controls.Add(lbDescription);

			Controls.Add(groupControl);
			Name = "ActionsView";
			Size = new System.Drawing.Size(540, 380);
			ResumeLayout(false);
		}
	}
}
