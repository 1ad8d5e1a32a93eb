/*
 * Each time the page is loaded, it fills a two-column list with every source table and the target
 * table it is matched with. Target tables are indexed by "schema.name" ignoring case. Each source
 * table is looked up under its schema as mapped by the comparison's SchemaMapping, followed by its
 * own name. An unmatched source table shows an empty target cell, and when either side cannot list
 * schema objects the list stays empty.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The page of a schema comparison wizard that shows which target table each source table is
	/// compared with (by mapped schema and name).
	/// </summary>
	public class SchemaComparisonTableMappingPage : WizardPage
	{
		private readonly ListView tablesView;

		public SchemaComparisonTableMappingPage(IWizard wizard)
			: base(wizard)
		{
			tablesView = new ListView { Name = "lvTables", Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
			tablesView.Columns.Add("Source table", 200);
			tablesView.Columns.Add("Target table", 200);
			Controls.Add(tablesView);
		}

		protected override void LoadStateInternal(bool forward)
		{
			base.LoadStateInternal(forward);
			SchemaComparison comparison = ((SchemaComparisonWizard)Wizard).SchemaComparison;
			tablesView.BeginUpdate();
			tablesView.Items.Clear();
			ISchemaObjectSource source = comparison.SourceProvider as ISchemaObjectSource;
			ISchemaObjectSource target = comparison.TargetProvider as ISchemaObjectSource;
			if (source != null && target != null)
			{
				Dictionary<string, SchemaObject> targetTables = new Dictionary<string, SchemaObject>(StringComparer.OrdinalIgnoreCase);
				foreach (SchemaObject table in target.GetObjects())
				{
					if (table.ObjectType == "Table")
					{
						// A later target table with the same schema and name, in any letter case,
						// replaces an earlier one.
						targetTables[table.SchemaName + "." + table.Name] = table;
					}
				}
				foreach (SchemaObject table in source.GetObjects())
				{
					if (table.ObjectType != "Table")
					{
						continue;
					}
					SchemaObject targetTable;
					// Example: source dbo.Orders, with dbo mapped to sales, is looked up as
					// "sales.Orders", which also finds a target "SALES.orders".
					targetTables.TryGetValue(comparison.SchemaMapping.GetTargetSchema(table.SchemaName) + "." + table.Name, out targetTable);
					tablesView.Items.Add(new ListViewItem(new[] { table.FullName, targetTable != null ? targetTable.FullName : string.Empty }));
				}
			}
			tablesView.EndUpdate();
		}
	}
}
