using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Devart.SytaTor.Compare.UI
{
	/// <summary>
	/// Edits a schema mapping: a row for each source schema with the target schema it is compared
	/// with (or none). The rows go back to the mapping by AcceptChanges.
	/// </summary>
	public class SchemaMappingOwnersControl : UserControl
	{
		/// <summary>
		/// The target cell of a source schema that is compared with nothing.
		/// </summary>
		public const string NotMapped = "(none)";

		private readonly Label captionLabel;
		private readonly DataGridView grid;
		private readonly DataGridViewTextBoxColumn sourceColumn;
		private readonly DataGridViewComboBoxColumn targetColumn;
		private SchemaMapping schemaMapping;
		private bool loading;

		public SchemaMappingOwnersControl()
		{
			captionLabel = new Label { Name = "lbCaption", Text = "Schema mapping", Dock = DockStyle.Top, AutoSize = true };
			grid = new DataGridView { Name = "gridMapping", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
			sourceColumn = new DataGridViewTextBoxColumn { Name = "SourceSchema", HeaderText = "Source schema", ReadOnly = true };
			targetColumn = new DataGridViewComboBoxColumn { Name = "TargetSchema", HeaderText = "Target schema" };
			grid.Columns.Add(sourceColumn);
			grid.Columns.Add(targetColumn);
			grid.DataError += delegate(object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
			grid.CellValueChanged += delegate
			{
				if (!loading)
				{
					OnItemChanged();
				}
			};
			Controls.Add(grid);
			Controls.Add(captionLabel);
		}

		/// <summary>
		/// Raised when the user changes a row.
		/// </summary>
		public event EventHandler ItemChanged;

		/// <summary>
		/// The mapping edited.
		/// </summary>
		public SchemaMapping SchemaMapping
		{
			get { return schemaMapping; }
			set
			{
				schemaMapping = value;
				LoadToControls();
			}
		}

		/// <summary>
		/// The target schema shown for each source schema (NotMapped for none).
		/// </summary>
		public IDictionary<string, string> Rows
		{
			get
			{
				Dictionary<string, string> rows = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				foreach (DataGridViewRow row in grid.Rows)
				{
					rows[(string)row.Cells[0].Value] = row.Cells[1].Value as string ?? NotMapped;
				}
				return rows;
			}
		}

		/// <summary>
		/// Sets the target schema shown for a source schema (as the user would choose it).
		/// </summary>
		public void SetTarget(string sourceSchema, string targetSchema)
		{
			foreach (DataGridViewRow row in grid.Rows)
			{
				if (string.Equals((string)row.Cells[0].Value, sourceSchema, StringComparison.OrdinalIgnoreCase))
				{
					row.Cells[1].Value = targetSchema ?? NotMapped;
				}
			}
		}

		public void HideCaption()
		{
			captionLabel.Visible = false;
		}

		/// <summary>
		/// Shows the rows of the mapping's source schemas again.
		/// </summary>
		public void LoadToControls()
		{
			RefreshGrid();
		}

		public void RefreshGrid()
		{
			loading = true;
			try
			{
				grid.Rows.Clear();
				targetColumn.Items.Clear();
				if (schemaMapping == null)
				{
					return;
				}
				targetColumn.Items.Add(NotMapped);
				foreach (string schema in schemaMapping.TargetSchemas)
				{
					targetColumn.Items.Add(schema);
				}
				foreach (string schema in schemaMapping.SourceSchemas)
				{
					string target = schemaMapping.IsMapped(schema) ? schemaMapping.GetTargetSchema(schema) : NotMapped;
					if (!targetColumn.Items.Contains(target))
					{
						targetColumn.Items.Add(target);
					}
					grid.Rows.Add(schema, target);
				}
			}
			finally
			{
				loading = false;
			}
		}

		/// <summary>
		/// Writes the rows to the mapping.
		/// </summary>
		public void AcceptChanges()
		{
			if (schemaMapping == null)
			{
				return;
			}
			grid.EndEdit();
			foreach (KeyValuePair<string, string> row in Rows)
			{
				if (row.Value == NotMapped)
				{
					schemaMapping.Unmap(row.Key);
				}
				else
				{
					schemaMapping.Map(row.Key, row.Value);
				}
			}
		}

		/// <summary>
		/// Maps each source schema to the target schema of its name again.
		/// </summary>
		public void RestoreDefaults()
		{
			loading = true;
			try
			{
				foreach (DataGridViewRow row in grid.Rows)
				{
					string schema = (string)row.Cells[0].Value;
					row.Cells[1].Value = schemaMapping != null && Contains(schemaMapping.TargetSchemas, schema) ? schema : NotMapped;
				}
			}
			finally
			{
				loading = false;
			}
		}

		/// <summary>
		/// Compares no source schema with a target schema.
		/// </summary>
		public void UnmapAll()
		{
			loading = true;
			try
			{
				foreach (DataGridViewRow row in grid.Rows)
				{
					row.Cells[1].Value = NotMapped;
				}
			}
			finally
			{
				loading = false;
			}
		}

		/// <summary>
		/// Shows that the schemas are being read: the rows cannot be edited meanwhile.
		/// </summary>
		/// <param name="clear">Whether the rows are cleared meanwhile.</param>
		public void StartWait(bool clear)
		{
			if (clear)
			{
				grid.Rows.Clear();
			}
			grid.Enabled = false;
			UseWaitCursor = true;
		}

		public void EndWait()
		{
			grid.Enabled = true;
			UseWaitCursor = false;
		}

		private static bool Contains(IList<string> schemas, string schema)
		{
			foreach (string item in schemas)
			{
				if (string.Equals(item, schema, StringComparison.OrdinalIgnoreCase))
				{
					return true;
				}
			}
			return false;
		}

		protected virtual void OnItemChanged()
		{
			ItemChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
