using System;
using System.Collections.Generic;
using System.IO;
using Devart.Shell;
using Xunit;

namespace SytaTor.Tests.SchemaCompare
{
	/// <summary>
	/// The "SqlServerGenerateScriptAs" option group that the schema-tools module
	/// exports, with the rules of its [OptionGroupController], as the options page applies them.
	/// </summary>
	[Collection("ServiceManager")]
	public class SchemaToolsOptionRulesTests
	{
		private static void WithLoadedModules(Action steps)
		{
			using (var host = new global::CommandLine.CommandLineHost(new ShellInitParameters(new global::Products.SytaTorStudioProductInfo())))
			{
				TextWriter savedOut = Console.Out;
				Console.SetOut(new StringWriter());
				try
				{
					host.Start(new[] { "/?" });
				}
				finally
				{
					Console.SetOut(savedOut);
					Environment.ExitCode = 0;
				}
				steps();
			}
		}

		[Fact]
		public void GenerateScriptAsGroupAppliesItsControllerRules()
		{
			WithLoadedModules(() =>
			{
				IOptionGroup group = ServiceManager.Options.GetOptionGroup("SqlServerGenerateScriptAs");
				Assert.NotNull(group);
				IOptionGroupController controller = OptionGroupControllerAttribute.CreateController(group.GetType());
				Assert.NotNull(controller);

				// Defaults of the group.
				Assert.True(group.GetValue<bool>("ScriptUseDatabase"));
				Assert.False(group.GetValue<bool>("ScriptCreateDatabase"));
				// The page hides the key options and describes ScriptUseDatabase its own way.
				Assert.False((bool)controller.GetType().GetMethod("IsVisible").Invoke(controller, new object[] { null, group, "DropKeys" }));
				Assert.NotNull(controller.GetDescription(null, group, "ScriptUseDatabase"));
				Assert.Null(controller.GetDescription(null, group, "ScriptLogins"));

				// Creating the database forces USE on and disables it.
				var refresh = new List<string>();
				Assert.True(controller.IsEnabled(null, group, "ScriptUseDatabase"));
				group.SetValue("ScriptUseDatabase", false);
				controller.SetValue(null, group, "ScriptCreateDatabase", true, refresh);
				Assert.True(group.GetValue<bool>("ScriptUseDatabase"));
				Assert.Contains("ScriptUseDatabase", refresh);
				Assert.False(controller.IsEnabled(null, group, "ScriptUseDatabase"));

				// Foreign keys need primary keys; dropping keys disables foreign keys and turns
				// the disabling on.
				group.SetValue("ScriptPrimaryKeys", false);
				controller.SetValue(null, group, "ScriptForeignKeys", true, refresh);
				Assert.True(group.GetValue<bool>("ScriptPrimaryKeys"));
				controller.SetValue(null, group, "DropKeys", true, refresh);
				Assert.True(group.GetValue<bool>("DisableForeignKeys"));
				Assert.False(controller.IsEnabled(null, group, "DisableForeignKeys"));

				// Extended properties are answered as the inverse "ignore" option.
				group.SetValue("ScriptExtendedProperties", true);
				Assert.True(group.IsOptionSupported("IgnoreDatabaseObjectExtendedProperties"));
				Assert.False(group.GetValue<bool>("IgnoreDatabaseObjectExtendedProperties"));
				// "IncludePermissions" follows ScriptPermissions; UseSchemaNamePrefix always reads false.
				group.SetValue("ScriptPermissions", true);
				Assert.True(group.GetValue<bool>("IncludePermissions"));
				Assert.False(group.GetValue<bool>("UseSchemaNamePrefix"));
				// IncludeDMLTriggers is also answered under its mapped name.
				Assert.True(group.GetValue<bool>("ScriptDMLTriggers"));
			});
		}

		[Fact]
		public void WizardGroupKeepsKeyOptionsVisibleAndItsDefaultsApart()
		{
			WithLoadedModules(() =>
			{
				IOptionGroup group = ServiceManager.Options.GetOptionGroup("SqlServerGenerateScriptsWizard");
				Assert.NotNull(group);
				IOptionGroupController controller = OptionGroupControllerAttribute.CreateController(group.GetType());
				Assert.True((bool)controller.GetType().GetMethod("IsVisible").Invoke(controller, new object[] { null, group, "DropKeys" }));
				Assert.True(group.GetValue<bool>("ScriptSensitivityClassification"));
				Assert.Equal(true, controller.GetDefaultValue(null, group, "ScriptUseDatabase"));
				Assert.True(controller.HasSpecialEditor(null, group, "InsertCommit"));
				Assert.False(controller.HasSpecialEditor(null, group, "ScriptLogins"));
			});
		}
	}
}
