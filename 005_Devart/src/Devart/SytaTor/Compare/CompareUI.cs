using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Adds the compare commands of a provider to the shell: New Schema Comparison and New Data
	/// Comparison in the provider's command group, Synchronize of the comparison documents (group
	/// DocumentCompare, which their result controls handle), and the Comparison menu that holds
	/// them.
	/// </summary>
	public static class CompareUI
	{
		/// <summary>
		/// The command that starts the schema comparison wizard.
		/// </summary>
		public const string NewSchemaComparisonCommand = "NewSchemaComparison";

		/// <summary>
		/// The command that starts the data comparison wizard.
		/// </summary>
		public const string NewDataComparisonCommand = "NewDataComparison";

		/// <summary>
		/// The command that makes a snapshot or a scripts folder of a database.
		/// </summary>
		public const string NewSnapshotCommand = "NewSnapshot";

		/// <summary>
		/// The command that runs the synchronization wizard of the active comparison document, and
		/// its group.
		/// </summary>
		public const string SynchronizeCommand = "Synchronize";
		public const string DocumentCompareGroup = "DocumentCompare";

		/// <summary>
		/// The menu command that holds the compare commands, and its group.
		/// </summary>
		public const string ComparisonMenuCommand = "DataComparison";
		public const string ComparisonMenuGroup = "DatabaseCompare";

		public static void AddSchemaCompareCommands(CompareUIConsts uiConsts, bool isStandalone, ICommandsIntegration commands, bool addComparisonMenu)
		{
			AddCommand(uiConsts, commands, NewSchemaComparisonCommand, "New Schema Comparison...", "Compares the schemas of two databases", addComparisonMenu);
			if (Devart.Shell.ServiceManager.Features.IsAvailable("SchemaComparerSnapshot") || Devart.Shell.ServiceManager.Features.IsAvailable("ComparerScriptsFolder"))
			{
				AddCommand(uiConsts, commands, NewSnapshotCommand, "New Snapshot...", "Makes a snapshot or a scripts folder of a database", addComparisonMenu);
			}
			AddSynchronizeCommand(commands);
		}

		public static void AddDataCompareCommands(CompareUIConsts uiConsts, bool isStandalone, ICommandsIntegration commands, bool addComparisonMenu)
		{
			AddCommand(uiConsts, commands, NewDataComparisonCommand, "New Data Comparison...", "Compares the data of two databases", addComparisonMenu);
			AddSynchronizeCommand(commands);
		}

		private static void AddSynchronizeCommand(ICommandsIntegration commands)
		{
			if (!commands.ContainsGroup(DocumentCompareGroup))
			{
				commands.AddGroup(DocumentCompareGroup);
			}
			if (!commands.Contains(SynchronizeCommand, DocumentCompareGroup))
			{
				commands.Add(SynchronizeCommand, DocumentCompareGroup, ComparisonMenuGroup, "Synchronize...", "Synchronizes the target of the active comparison with its source");
			}
		}

		private static void AddCommand(CompareUIConsts uiConsts, ICommandsIntegration commands, string name, string text, string toolTip, bool addComparisonMenu)
		{
			if (addComparisonMenu && !commands.Contains(ComparisonMenuCommand, ComparisonMenuGroup))
			{
				if (!commands.ContainsGroup(ComparisonMenuGroup))
				{
					commands.AddGroup(ComparisonMenuGroup);
				}
				commands.Add(ComparisonMenuCommand, ComparisonMenuGroup, ComparisonMenuGroup, "Comparison", "Comparison");
			}
			if (!commands.ContainsGroup(uiConsts.CommandGroup))
			{
				commands.AddGroup(uiConsts.CommandGroup);
			}
			if (!commands.Contains(name, uiConsts.CommandGroup))
			{
				commands.Add(name, uiConsts.CommandGroup, ComparisonMenuGroup, text, toolTip);
			}
		}
	}
}
