/*
 * Adapts the schema comparison table mapping page for SQL schemas. ShowObjectMappingForm opens the
 * custom mapping dialog with the comparison's schema mapping data and then refreshes the toolbar.
 * The toolbar's unmapped-object count is narrowed to objects in mapped schemas. The grid is
 * filtered to objects flagged for display before the base fills it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Common;

namespace ECDq {
	internal class SqlSchemaComparisonMappingPageController : SchemaComparisonTableMappingPageController {
		public SqlSchemaComparisonMappingPageController(IIocContainer container):base(container)
		{
		}

		protected override void ShowObjectMappingForm(ShowObjectMappingFormMode mode) {
			// Captured before the dialog: if the mapper had no comparison objects then and has
			// some afterwards, the loading text is hidden at the end.
			var wasMappingWarning = Comparison.Mapper.ComparisonObjects == null || Comparison.Mapper.ComparisonObjects.Count == 0;
			
			Tracer.WriteInfoLine("MappingPage: Edit Custom queries & objects mapping.");

			var objectMappingForm = CreateObjectMappingForm();
			
			// The mode argument only picks the preselected object, which is null for ShowAll; the
			// form itself always gets ShowAll.
			objectMappingForm.Initialize(Comparison, CustomMappingHandler, Page.SourceToTarget,
				mode == ShowObjectMappingFormMode.ShowAll ? null : Page.SelectedComparisonObject,
				ShowObjectMappingFormMode.ShowAll, Devart.SytaTor.Utils.DbHelpKeywords.SchemaComparisonColumnMappingForm);

			objectMappingForm.SchemaMappingData = ((SqlSchemaComparison)Comparison).SchemaMapping.MappingData;

			// ShowDialog returns only after the dialog closes, so the dispose and the toolbar
			// refresh below see the edited mapping.
			objectMappingForm.ShowDialog(Page);
			objectMappingForm.Dispose();
			
			UpdateToolbar();

			if (wasMappingWarning)
				if (Comparison.Mapper.ComparisonObjects != null && Comparison.Mapper.ComparisonObjects.Count > 0)
					Page.HideLoadingText();
		}

		protected override CustomQueriesMappingForm CreateObjectMappingForm() {
			var objectMapping = base.CreateObjectMappingForm();
			objectMapping.MappedObjectsHiddingEnabled = false; 
			return objectMapping;
		}

		protected override void UpdateToolbar() {
			base.UpdateToolbar();

			var sourceUnmappedObjectsCount = Comparison.Mapper.SourceUnmappedObjects != null ? Comparison.Mapper.SourceUnmappedObjects.Count : 0;
			var targetUnmappedObjectsCount = Comparison.Mapper.TargetUnmappedObjects != null? Comparison.Mapper.TargetUnmappedObjects.Count : 0;
			if (sourceUnmappedObjectsCount == 0 && targetUnmappedObjectsCount == 0)
				return;

			var schemasMap = ((SqlSchemaComparisonObjectMapper)Comparison.Mapper).SchemaMapping.MappingData.SchemasMap;
			// Only objects in mapped schemas are counted: a source object whose schema is a map
			// key, or a target object matching any entry's TargetSchema. With map {dbo: [target
			// sales]}, source unmapped in dbo and hr and target unmapped in sales give 1 + 1 = 2.
			sourceUnmappedObjectsCount = Comparison.Mapper.SourceUnmappedObjects != null ? Comparison.Mapper.SourceUnmappedObjects.Count(o => schemasMap.ContainsKey(o.SchemaName)) : 0;
			targetUnmappedObjectsCount = Comparison.Mapper.TargetUnmappedObjects.Count(o => schemasMap.Count(sm => sm.Value.Count(sm1 => sm1.TargetSchema.Equals(o.SchemaName)) > 0) > 0);

			Page.DisplayInfoString(true, string.Format(CompareSR.DataComparisonMappingPage__UnmappedObjects, sourceUnmappedObjectsCount + targetUnmappedObjectsCount));
		}

		protected override void ValidedFillGrid(IList<IComparisonObject> unmappedsHash) {
			// Objects whose IsShowInControl is false never reach the base grid.
			base.ValidedFillGrid(unmappedsHash.Where(n => ((SchemaComparisonObject)n as SqlSchemaComparisonObject).IsShowInControl).ToList());
		}
	}
}
