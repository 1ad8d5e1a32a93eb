using System;
using System.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor.Compare.Wizards;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The result of a schema comparison: a row for each pair with its kind, the source object,
	/// its state and the target object, and the synchronization of the included pairs.
	/// </summary>
	public class SchemaComparisonControl : ComparisonControl<SchemaComparisonObject>
	{
		public SchemaComparisonControl(IIocContainer container)
			: base(container)
		{
		}

		protected override Type MainViewType
		{
			get { return typeof(SchemaCompareGridView); }
		}

		/// <summary>
		/// The synchronization of the comparison's pairs (made when a comparison is shown).
		/// </summary>
		public SchemaSynchronization Synchronization { get; protected set; }

		public override void ShowComparison(DatabaseComparison<SchemaComparisonObject> comparison)
		{
			Synchronization = new SqlSchemaSynchronization
			{
				SourceProvider = comparison.SourceProvider,
				TargetProvider = comparison.TargetProvider,
				Objects = comparison.Result
			};
			base.ShowComparison(comparison);
		}

		protected override bool CanSynchronize
		{
			get { return Synchronization != null; }
		}

		/// <summary>
		/// Runs the container's SchemaSynchronizationWizard on the included pairs under the
		/// comparison's options; once it has run, the script is opened as the options say.
		/// </summary>
		public override WizardResult Synchronize()
		{
			SchemaSynchronizationWizard wizard = Container.Resolve<SchemaSynchronizationWizard>(Container);
			Synchronization.Options = Comparison.Options;
			wizard.Synchronization = Synchronization;
			WizardResult result = wizard.Execute();
			if (result.State == WizardResultState.Successful)
			{
				OpenEditor(Synchronization.Options.GetValue<SynchronizeType>("SynchronizeType"));
			}
			return result;
		}

		/// <summary>
		/// A script saved to a file is opened in a SQL document on the target's connection.
		/// </summary>
		protected override void OpenEditor(SynchronizeType syncType)
		{
			OnAfterOpeningEditor(syncType == SynchronizeType.Script ? OpenScript(Synchronization.ChangedProvider, Synchronization.Options) : null);
		}

		protected override DataTable CreateGridContent()
		{
			DataTable table = new DataTable("SchemaComparison");
			table.Columns.Add("Include", typeof(object));
			table.Columns.Add("Object", typeof(object));
			table.Columns.Add(BaseCompareGridView.IncludeField, typeof(bool));
			table.Columns.Add("ObjectType", typeof(string));
			table.Columns.Add("SourceOwner", typeof(string));
			table.Columns.Add("SourceObject", typeof(string));
			table.Columns.Add("State", typeof(string));
			table.Columns.Add("TargetOwner", typeof(string));
			table.Columns.Add("TargetObject", typeof(string));
			return table;
		}

		protected override void AddColumns(BaseCompareGridView view)
		{
			view.Columns.Add(new GridColumn { FieldName = BaseCompareGridView.IncludeField, Caption = string.Empty, VisibleIndex = 0, Width = 24, ColumnEdit = new RepositoryItemCheckEdit() });
			AddColumn(view, "ObjectType", "Type", 1);
			AddColumn(view, "SourceOwner", "Source Schema", 2);
			AddColumn(view, "SourceObject", "Source Object", 3);
			AddColumn(view, "State", "Operation", 4);
			AddColumn(view, "TargetOwner", "Target Schema", 5);
			AddColumn(view, "TargetObject", "Target Object", 6);
		}

		protected override DataRow AddRow(SchemaComparisonObject comparisonObject)
		{
			DataRow row = gridContent.NewRow();
			row["Include"] = comparisonObject;
			row["Object"] = comparisonObject;
			row[BaseCompareGridView.IncludeField] = comparisonObject.IncludeInScript;
			row["ObjectType"] = comparisonObject.ObjectType;
			row["SourceOwner"] = comparisonObject.Source != null ? comparisonObject.Source.SchemaName : string.Empty;
			row["SourceObject"] = comparisonObject.Source != null ? comparisonObject.Source.Name : string.Empty;
			row["State"] = comparisonObject.State.ToString();
			row["TargetOwner"] = comparisonObject.Target != null ? comparisonObject.Target.SchemaName : string.Empty;
			row["TargetObject"] = comparisonObject.Target != null ? comparisonObject.Target.Name : string.Empty;
			gridContent.Rows.Add(row);
			return row;
		}

		protected override bool GetIncludeInScript(SchemaComparisonObject comparisonObject)
		{
			return comparisonObject.IncludeInScript;
		}

		protected override void SetObjectIncludeInScript(SchemaComparisonObject comparisonObject, bool include)
		{
			comparisonObject.IncludeInScript = include && comparisonObject.CanIncludeInScript;
		}

		protected override string GetDdlText(SchemaComparisonObject comparisonObject, bool isSource)
		{
			return isSource ? comparisonObject.SourceDdl : comparisonObject.TargetDdl;
		}
	}
}
