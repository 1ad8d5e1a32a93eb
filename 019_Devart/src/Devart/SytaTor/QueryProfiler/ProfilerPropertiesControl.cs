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

		private IQueryProfilerElement shownElement;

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
			IsCompare = false;
			shownElement = element;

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

		/// <summary>
		/// Raised when another item is picked inside the view (a compared item's column).
		/// </summary>
		public event System.EventHandler SelectedResultChanged;

		/// <summary>
		/// The item shown, or while comparing the item of the focused column.
		/// </summary>
		public IQueryProfilerElement GetSelectedElement()
		{
			if (IsCompare && dgPropertiesView.FocusedColumn != null && dgPropertiesView.FocusedColumn.Tag is IQueryProfilerElement)
			{
				return (IQueryProfilerElement)dgPropertiesView.FocusedColumn.Tag;
			}
			return shownElement;
		}

		/// <summary>
		/// Shows the items' properties side by side: a Name column, a column per item, and a
		/// Different column that is true where two values differ by more than delta percent (or, for
		/// text, at all).
		/// </summary>
		public void CompareElements(IList<IQueryProfilerElement> elements, string headerText, float delta)
		{
			IsCompare = true;
			HeaderText = headerText;
			var table = new DataTable("Comparison");
			table.Columns.Add("Name");
			var values = new List<Dictionary<string, object>>();
			var names = new List<string>();
			for (int i = 0; i < elements.Count; i++)
			{
				table.Columns.Add("Value" + (i + 1), typeof(string)).Caption = elements[i].Name;
				var byName = new Dictionary<string, object>();
				DataTable source = GetPropertyTable(elements[i]);
				if (source != null && source.Columns.Count >= 2)
				{
					foreach (DataRow row in source.Rows)
					{
						string name = System.Convert.ToString(row[0]);
						if (!byName.ContainsKey(name))
						{
							byName.Add(name, row[1]);
							if (!names.Contains(name))
								names.Add(name);
						}
					}
				}
				values.Add(byName);
			}
			table.Columns.Add("Different", typeof(bool));
			foreach (string name in names)
			{
				DataRow row = table.NewRow();
				row[0] = name;
				object first = null;
				bool different = false;
				for (int i = 0; i < values.Count; i++)
				{
					object value;
					values[i].TryGetValue(name, out value);
					row[i + 1] = System.Convert.ToString(value);
					if (i == 0)
						first = value;
					else if (Differ(first, value, delta))
						different = true;
				}
				row[table.Columns.Count - 1] = different;
				table.Rows.Add(row);
			}
			dgPropertiesView.BeginUpdate();
			dgProperties.DataSource = table;
			dgPropertiesView.Columns.Clear();
			dgPropertiesView.PopulateColumns();
			for (int i = 0; i < elements.Count && i + 1 < dgPropertiesView.Columns.Count; i++)
			{
				dgPropertiesView.Columns[i + 1].Tag = elements[i];
			}
			dgPropertiesView.EndUpdate();
			dgPropertiesView.BestFitColumns();
		}

		protected void OnSelectedResultChanged()
		{
			SelectedResultChanged?.Invoke(this, System.EventArgs.Empty);
		}

		private static bool Differ(object left, object right, float delta)
		{
			double a, b;
			if (double.TryParse(System.Convert.ToString(left), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out a)
				&& double.TryParse(System.Convert.ToString(right), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out b))
			{
				double scale = System.Math.Max(System.Math.Abs(a), System.Math.Abs(b));
				return scale > 0 && System.Math.Abs(a - b) * 100 / scale > delta;
			}
			return !string.Equals(System.Convert.ToString(left), System.Convert.ToString(right), System.StringComparison.Ordinal);
		}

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
