/*
 * Maps the product's ProductEditionSite string to the features added to the shell's feature
 * container. Configure is the only public entry: it picks the enterprise list for "Ent" and "Ru",
 * the professional list for "Pro", and no list for any other value, then adds Analytics for every
 * edition except "Ru" and "Exp". It only calls AddFeature, so it never removes features the
 * container already holds.
 */
using Devart.Shell;

namespace Features
{
	class FeatureRegistry
	{
		/// <summary>
		/// Adds 45 features: the professional list without Analytics, plus ComparerScriptsFolder,
		/// VersionedFolder, Documenter and DocumenterCmd, FindInvalidObjects and its command-line
		/// variant, VersionControl, DevopsSupport and UnitTests. Analytics comes from Configure
		/// instead, except for "Ru".
		/// </summary>
		private static void SetEnterpriseEdition(IFeaturesContainer featuresContainer)
		{
			featuresContainer.AddFeature("TextEditorAdvancedFontsColors");
			featuresContainer.AddFeature("CommonServicesModule");
			featuresContainer.AddFeature("Provider");
			featuresContainer.AddFeature("ComparerScriptsFolder");
			featuresContainer.AddFeature("SchemaComparer");
			featuresContainer.AddFeature("SchemaComparerCmd");
			featuresContainer.AddFeature("SchemaComparerSnapshot");
			featuresContainer.AddFeature("VersionedFolder");
			featuresContainer.AddFeature("DataComparerCommandLine");
			featuresContainer.AddFeature("SchemaTools");
			featuresContainer.AddFeature("SchemaToolsCmd");
			featuresContainer.AddFeature("SchemaExportImport");
			featuresContainer.AddFeature("ExecuteScript");
			featuresContainer.AddFeature("ExecuteScriptCmd");
			featuresContainer.AddFeature("DataExportImportModule");
			featuresContainer.AddFeature("DataExport");
			featuresContainer.AddFeature("DataExportCommandLine");
			featuresContainer.AddFeature("DataImport");
			featuresContainer.AddFeature("DataImportCommandLine");
			featuresContainer.AddFeature("DataReport");
			featuresContainer.AddFeature("DataReportCmd");
			featuresContainer.AddFeature("DataGenerator");
			featuresContainer.AddFeature("DataGeneratorCmd");
			featuresContainer.AddFeature("Documenter");
			featuresContainer.AddFeature("DocumenterCmd");
			featuresContainer.AddFeature("IndexManager");
			featuresContainer.AddFeature("IndexManagerCommandLine");
			featuresContainer.AddFeature("FindInvalidObjects");
			featuresContainer.AddFeature("FindInvalidObjectsCommandLine");
			featuresContainer.AddFeature("AdvancedFormatting");
			featuresContainer.AddFeature("FormatterCmd");
			featuresContainer.AddFeature("AdvancedTreeBuilder");
			featuresContainer.AddFeature("IgnoreDatabaseSuggesions");
			featuresContainer.AddFeature("SyntaxCheck");
			featuresContainer.AddFeature("LinkedServersCompletion");
			featuresContainer.AddFeature("VersionControl");
			featuresContainer.AddFeature("DevopsSupport");
			featuresContainer.AddFeature("EventsProfiler");
			featuresContainer.AddFeature("TransferDatabase");
			featuresContainer.AddFeature("SqlServerAttachDetach");
			featuresContainer.AddFeature("QueryExecutionOptions");
			featuresContainer.AddFeature("SqlServerBackupRestoreWizard");
			featuresContainer.AddFeature("SqlServerBackupRestoreEncryption");
			featuresContainer.AddFeature("SqlServerCompareBackup");
			featuresContainer.AddFeature("UnitTests");
		}

		public static void Configure(IProductInfo productInfo, IFeaturesContainer featuresContainer)
		{
			// The switch compares the string case-sensitively; null or an unknown value such as
			// "Std" matches no case, so only Analytics is added.
			var productEdition = productInfo.GetString("ProductEditionSite");
			switch (productEdition)
			{
				case "Ent":
				case "Ru":
					SetEnterpriseEdition(featuresContainer);
					break;
				case "Pro":
					SetProfessionalEdition(featuresContainer);
					break;
			}

			// Worked cases: "Ent" gets the 45 enterprise features plus Analytics; "Ru" gets the
			// same 45 without Analytics; "Pro" gets the professional list, which already includes
			// Analytics; "Exp" gets nothing at all.
			if (productEdition != "Ru" && productEdition != "Exp")
				featuresContainer.AddFeature("Analytics");
		}

		/// <summary>
		/// Adds 37 features, Analytics among them, so a Pro edition has Analytics even without the
		/// later check in Configure. Compared with the enterprise list it lacks the documenter,
		/// invalid-object search, version control, DevOps, unit test, scripts folder and versioned
		/// folder features.
		/// </summary>
		private static void SetProfessionalEdition(IFeaturesContainer featuresContainer)
		{
			featuresContainer.AddFeature("Analytics");
			featuresContainer.AddFeature("TextEditorAdvancedFontsColors");
			featuresContainer.AddFeature("CommonServicesModule");
			featuresContainer.AddFeature("Provider");
			featuresContainer.AddFeature("SchemaComparer");
			featuresContainer.AddFeature("SchemaComparerCmd");
			featuresContainer.AddFeature("SchemaComparerSnapshot");
			featuresContainer.AddFeature("DataComparerCommandLine");
			featuresContainer.AddFeature("SchemaTools");
			featuresContainer.AddFeature("SchemaToolsCmd");
			featuresContainer.AddFeature("SchemaExportImport");
			featuresContainer.AddFeature("ExecuteScript");
			featuresContainer.AddFeature("ExecuteScriptCmd");
			featuresContainer.AddFeature("DataExportImportModule");
			featuresContainer.AddFeature("DataExport");
			featuresContainer.AddFeature("DataExportCommandLine");
			featuresContainer.AddFeature("DataImport");
			featuresContainer.AddFeature("DataImportCommandLine");
			featuresContainer.AddFeature("DataReport");
			featuresContainer.AddFeature("DataReportCmd");
			featuresContainer.AddFeature("DataGenerator");
			featuresContainer.AddFeature("DataGeneratorCmd");
			featuresContainer.AddFeature("IndexManager");
			featuresContainer.AddFeature("IndexManagerCommandLine");
			featuresContainer.AddFeature("AdvancedFormatting");
			featuresContainer.AddFeature("FormatterCmd");
			featuresContainer.AddFeature("AdvancedTreeBuilder");
			featuresContainer.AddFeature("IgnoreDatabaseSuggesions");
			featuresContainer.AddFeature("SyntaxCheck");
			featuresContainer.AddFeature("LinkedServersCompletion");
			featuresContainer.AddFeature("EventsProfiler");
			featuresContainer.AddFeature("TransferDatabase");
			featuresContainer.AddFeature("SqlServerAttachDetach");
			featuresContainer.AddFeature("QueryExecutionOptions");
			featuresContainer.AddFeature("SqlServerBackupRestoreWizard");
			featuresContainer.AddFeature("SqlServerBackupRestoreEncryption");
			featuresContainer.AddFeature("SqlServerCompareBackup");
		}
	}
}
