/*
 * Customizes the schema comparison table-mapping page for SQL comparisons. ShowObjectMappingForm
 * opens the custom queries mapping dialog built by CreateObjectMappingForm and hands it the
 * comparison's schema mapping data. After the dialog closes it refreshes the toolbar through
 * UpdateToolbar, and hides the page's loading text if the dialog produced the first comparison
 * objects. UpdateToolbar recounts unmapped objects, counting only those whose schemas take part in
 * the schema map, and ValidedFillGrid shows only objects flagged IsShowInControl.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Utils;
using Devart.SytaTor.Compare.Wizards;
using Devart.Shell;
using Devart.Shell.Common;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace App.SqlCompare
{
	class CustomMappingPageController : SchemaComparisonTableMappingPageController
	{
		public CustomMappingPageController(IIocContainer Container) : base(Container)
		{
		}

		protected override void ShowObjectMappingForm(ShowObjectMappingFormMode Mode)
		{
			IDbObject blank;
			// True when no comparison objects exist yet, including a null collection; after the
			// dialog this is compared with the new count, so going from null to three objects
			// hides the loading text.
			bool nowHasObjects = (base.Comparison.Mapper.ComparisonObjects == null || (base.Comparison.Mapper.ComparisonObjects.Count == 0)); ;
			Tracer.WriteInfoLine("MappingPage: Edit Custom queries & objects mapping.");
			CustomQueriesMappingForm objectMappingForm = this.CreateObjectMappingForm();
			CustomQueriesMappingForm customQueriesMappingForm = objectMappingForm;
			IStorageComparison comparison = base.Comparison;
			Devart.SytaTor.Compare.Wizards.CustomMappingHandler customMappingHandler = this.CustomMappingHandler;
			Dictionary<string, string> sourceToTarget = base.Page.SourceToTarget;
			if (Mode == ShowObjectMappingFormMode.All)
			{
				blank = null;
			}
			else
			{
				blank = base.Page.SelectedComparisonObject;
			}
			// Mode only decides whether the selected object is preselected (null for All); the
			// form itself is always initialized in All mode.
			customQueriesMappingForm.Initialize(comparison, customMappingHandler, sourceToTarget, blank, ShowObjectMappingFormMode.All, DbHelpKeywords.SchemaComparisonColumnMappingForm);
			// Set after Initialize; the cast throws InvalidCastException unless the comparison is
			// a SqlSchemaComparison.
			objectMappingForm.SchemaMappingData = ((Devart.SytaTor.Compare.SqlSchemaComparison)(base.Comparison)).SchemaMapping.MappingData;
			((Form)objectMappingForm).ShowDialog(base.Page);
			((Component)objectMappingForm).Dispose();
			// Runs after the dialog is disposed, so the unmapped-object counts reflect any mapping
			// changes made in it.
			this.UpdateToolbar();
			if (nowHasObjects && base.Comparison.Mapper.ComparisonObjects != null && base.Comparison.Mapper.ComparisonObjects.Count > 0)
			{
				base.Page.HideLoadingText();
			}
		}

		protected override CustomQueriesMappingForm CreateObjectMappingForm()
		{
			CustomQueriesMappingForm objectMappingForm = base.CreateObjectMappingForm();
			objectMappingForm.MappedObjectsHiddingEnabled = false;
			return objectMappingForm;
		}

		protected override void UpdateToolbar()
		{
			base.UpdateToolbar();
			int missedSourceObjCount = base.Comparison.Mapper.SourceUnmappedObjects != null ? base.Comparison.Mapper.SourceUnmappedObjects.Count : 0;
			int missedTargetObjCount = base.Comparison.Mapper.TargetUnmappedObjects != null ? base.Comparison.Mapper.TargetUnmappedObjects.Count : 0;
			// With nothing unmapped on either side, the base toolbar state stands and no info
			// string is shown.
			if (missedSourceObjCount == 0 && missedTargetObjCount == 0)
			{
				return;
			}
			var schemasMap = ((SqlSchemaComparisonObjectMapper)base.Comparison.Mapper).SchemaMapping.MappingData.SchemasMap;
			// Recount: a source object counts only if its schema is a key of the schema map, and a
			// target object only if some mapping entry lists its schema as TargetSchema. For
			// example, two unmapped source objects in mapped schema dbo plus one unmapped target
			// object in a schema that no entry targets display 2.
			missedSourceObjCount = base.Comparison.Mapper.SourceUnmappedObjects != null ? base.Comparison.Mapper.SourceUnmappedObjects.Count(o => schemasMap.ContainsKey(o.SchemaName)) : 0;
			missedTargetObjCount = base.Comparison.Mapper.TargetUnmappedObjects.Count(o => schemasMap.Count(sm => sm.Value.Count(sm1 => sm1.TargetSchema.Equals(o.SchemaName)) > 0) > 0);
			base.Page.DisplayInfoString(true, String.Format(CompareSR.DataComparisonMappingPage__UnmappedObjects, missedSourceObjCount + missedTargetObjCount));
		}

		protected override void ValidedFillGrid(IList<IComparisonObject> comparisonObjects)
		{
			// Objects with IsShowInControl false are dropped before the base fills the grid.
			base.ValidedFillGrid((from n in comparisonObjects
								  where ((Devart.SytaTor.Compare.SchemaComparisonObject)(n as Devart.SytaTor.Compare.SqlSchemaComparisonObject)).IsShowInControl
								  select n).ToList());
		}
	}
}
