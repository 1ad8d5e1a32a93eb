using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Devart.Shell.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// A view of the results control that shows an item of a result as a grid: the table the
	/// provider's view makes of the item (GetPropertyTable), one column per table column.
	/// </summary>
	public abstract class ProfilerPropertiesControl : ScalableControl, IProfilerElementView
	{
		/// <summary>
		/// The components disposed with the control.
		/// </summary>
		protected readonly IContainer components = new Container();

		protected readonly CustomGridControl dgProperties;

		protected readonly CustomGridView dgPropertiesView;

		protected ProfilerPropertiesControl(SqlProfilerControl profilerControl)
			: this(profilerControl, null)
		{
		}

		/// <param name="propertyDescriptions">The descriptions of the properties by name (may be null).</param>
		protected ProfilerPropertiesControl(SqlProfilerControl profilerControl, IDictionary<string, string> propertyDescriptions)
		{
			ProfilerControl = profilerControl;
			PropertyDescriptions = propertyDescriptions ?? new Dictionary<string, string>();

			dgProperties = new CustomGridControl();
			dgPropertiesView = new CustomGridView();
			((ISupportInitialize)dgProperties).BeginInit();
			SuspendLayout();
			dgProperties.Name = "dgProperties";
			dgProperties.Dock = DockStyle.Fill;
			dgProperties.MainView = dgPropertiesView;
			dgPropertiesView.GridControl = dgProperties;
			dgPropertiesView.Name = "dgPropertiesView";
			dgPropertiesView.OptionsBehavior.Editable = false;
			dgPropertiesView.OptionsView.ShowGroupPanel = false;
			dgPropertiesView.OptionsView.ShowIndicator = false;
			Controls.Add(dgProperties);
			((ISupportInitialize)dgProperties).EndInit();
			ResumeLayout(false);
		}

		/// <summary>
		/// The results control the view belongs to.
		/// </summary>
		protected SqlProfilerControl ProfilerControl { get; private set; }

		/// <summary>
		/// The descriptions of the properties the view shows, by name.
		/// </summary>
		protected IDictionary<string, string> PropertyDescriptions { get; private set; }

		/// <summary>
		/// The result whose item is shown.
		/// </summary>
		public ProfilerHistoryElement ProfilerResult { get; protected set; }

		/// <summary>
		/// The header the item is shown under.
		/// </summary>
		public string HeaderText { get; protected set; }

		/// <summary>
		/// Gets or sets a value indicating whether the view shows a comparison of items.
		/// </summary>
		protected bool IsCompare { get; set; }

		/// <summary>
		/// Shows the item's table with a column per table column.
		/// </summary>
		public virtual void ShowInfo(ProfilerHistoryElement profilerResult, IQueryProfilerElement element, string headerText)
		{
			ProfilerResult = profilerResult;
			HeaderText = headerText;

			DataTable table = GetPropertyTable(element);
			dgPropertiesView.BeginUpdate();
			dgProperties.DataSource = table;
			dgPropertiesView.Columns.Clear();
			dgPropertiesView.PopulateColumns();
			dgPropertiesView.EndUpdate();
			dgPropertiesView.BestFitColumns();
		}

		/// <summary>
		/// The table the item is shown as.
		/// </summary>
		protected abstract DataTable GetPropertyTable(IQueryProfilerElement element);

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
