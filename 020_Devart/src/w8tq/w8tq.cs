/*
 * Supplies the SQL Server pieces for schema export and script generation: a database picker, a
 * command-line editor builder, an export type list, container registrations, two option groups and
 * a controller for one of them. The export module lists the option groups and the registration
 * class among its types. The registration class binds concrete classes to the base types or
 * interfaces that other code resolves. Each option group has its own Clone that rebuilds a new
 * instance field by field. The controller decides which options of the "generate as" group are
 * shown and which one gets a short description.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.UI.Presenters;
using Devart.Shell;
using Devart.Shell.Common.OptionGroup;
using Devart.Shell.Integration.Interfaces;

namespace w8tq
{
	/// <summary>
	/// Declares no constructor, so the two flags can be set only as named arguments where the
	/// attribute is applied.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
	[ExcludeFromCodeCoverage]
	sealed class CodeMarkerAttribute : Attribute
	{
		public bool FirstFlag;

		public bool SecondFlag;
	}
	
	class ScriptDatabaseComboBoxPresenter : DatabaseComboBoxPresenter
	{
		public ScriptDatabaseComboBoxPresenter()
			: this(true)
		{
		}

		/// <summary>
		/// The parameterless constructor passes true, so by default the selected item follows the
		/// connection support.
		/// </summary>
		public ScriptDatabaseComboBoxPresenter(bool synchronizeSelectedItem)
		{
			base.SynchronizeSelectedItemWithConnectionSupport = synchronizeSelectedItem;
		}

		/// <summary>
		/// Adds the SchemaToolsSR.AsInScript entry before the real database names, except on SQL
		/// Azure servers.
		/// </summary>
		protected override IEnumerable<string> GetDatabaseNames(bool forceRefresh)
		{
			IDataConnectionSupport connectionSupport = base.ConnectionSupport;
			// With no connection support, or no IsSqlAzure property value, this is null and
			// GetValueOrDefault gives false, so the extra entry is still added.
			bool? isSqlAzure = (bool?)(connectionSupport == null ? null : ((IPropertyProvider)connectionSupport.ServerInformation).GetProperty("IsSqlAzure"));
			if (isSqlAzure.GetValueOrDefault())
			{
				return base.GetDatabaseNames(forceRefresh);
			}

			// For example, if the base returns "A" and "B", the result is AsInScript, "A", "B".
			// The base is called before any of this is enumerated.
			return Enumerable.Empty<string>().Append(SchemaToolsSR.AsInScript).Concat(base.GetDatabaseNames(forceRefresh));
		}
	}
}

namespace Devart.SytaTor.SchemaTools.SqlServer
{

	public class SqlSchemaExportCmdEditorBuilder : SchemaExportCmdEditorBuilder
	{
		public SqlSchemaExportCmdEditorBuilder(IIocContainer container, SchemaExportCommandLineParameters parameters)
			: base(container, parameters)
		{
		}

		/// <summary>
		/// The base builder reads this name and gets "script" for SQL Server schema export.
		/// </summary>
		public override string MainAttributeName
		{
			get
			{
				return "script";
			}
		}

		protected override void InitializeModel(BaseCommandLineParameters parameters)
		{
			// Casting through object means that parameters of any other runtime type throw
			// InvalidCastException here, not when the model is built.
			base.BuilderModel = new SchemaExportCmdEditorBuilderModel(base.Container, (SchemaExportCommandLineParameters)(object)parameters);
		}
	}

	public class ExportModule : IExportModule
	{
		/// <summary>
		/// Builds a new array of seven fixed types on every call.
		/// </summary>
		public IEnumerable<Type> GetExports()
		{
			// d8xG, l8xm and o8xn (in the first list) match nothing and are not in the list.
			return new Type[] {typeof(SqlGenerateScriptOptionsAsOptionProvider), typeof(SqlGenerateScriptOptionsProvider), typeof(IocModuleRegistration), typeof(SqlExecuteScriptModule), typeof(SqlSchemaToolsModule), typeof(SqlGenerateScriptsAsOptionsGroup), typeof(w8tq.SqlGenerateScriptsWizardOptionsGroup)};
		}
	}

	[Devart.Shell.IocRegistration]
	internal class IocModuleRegistration : IIocModuleRegistration
	{
		public void Register(IIocContainerBuilder builder)
		{
			// Not registered, their types existing nowhere: SqlExecuteScriptWizard (the module opens
			// ExecuteScriptWizard itself), ExecuteCmdEditorBuilder, ExecuteCommandLineGenerator,
			// ExecuteCommandLineParameters, RunScriptOnMultipleTargetView,
			// RunScriptViewPresenter, RunScriptViewModel, SchemaImportCommandLineGenerator,
			// SchemaImportCmdEditorBuilder and SchemaImportCmdEditorModel.
			builder.Register<SqlRestore, Devart.SytaTor.Interfaces.SchemaTools.IRestore>();
			// The implementation comes first and the service type second, matching the other
			// registrations.
			builder.Register<SqlServerSchemaExport, Devart.SytaTor.Interfaces.SchemaTools.ISchemaExport>();
			builder.Register<SchemaExportTemplate, Devart.SytaTor.Interfaces.SchemaTools.ISchemaExportTemplate>();
			builder.Register<SqlEnableKeyRoutine, IEnableKeyRoutine>();
			//builder.Register<Devart.SytaTor.SchemaTools.SqlServer.Wizards.SqlExecuteScriptWizard, ExecuteScriptWizard>();
			//builder.Register<ExecuteCmdEditorBuilder, ExecuteCmdEditorBuilder>();
			builder.Register<Devart.SytaTor.SchemaTools.SqlServer.Wizards.ViewModels.ExecuteScriptConnectionViewModel, Devart.SytaTor.SchemaTools.Wizards.ViewModels.ExecuteScriptConnectionViewModelBase>();
			// Named registrations let the execute generator and parameters be resolved by these
			// exact keys, apart from other implementations of the same base types.
			//builder.Register<ExecuteCommandLineGenerator, BaseCommandLineGenerator>("ExecuteCommandLineGenerator");
			//builder.Register<ExecuteCommandLineParameters, BaseCommandLineParameters>("ExecuteCommandLineParameters");
			//builder.Register<Devart.SytaTor.SchemaTools.Views.RunScriptOnMultipleTargetView, IRunScriptView>();
			//builder.Register<RunScriptViewPresenter, IRunScriptViewPresenter>();
			//builder.Register<RunScriptViewModel, IRunScriptViewModel>();
			builder.Register<SqlSchemaExportCmdEditorBuilder, SchemaExportCmdEditorBuilder>();
			//builder.Register<SchemaImportCommandLineGenerator, SchemaImportCommandLineGenerator>();
			//builder.Register<SchemaImportCmdEditorBuilder, SchemaImportCmdEditorBuilder>();
			//builder.Register<SchemaImportCmdEditorModel, SchemaImportCmdEditorModel>();
			builder.Register<SchemaExportCommandLineGenerator, SchemaExportCommandLineGenerator>();
		}
	}

	[Devart.Shell.OptionGroupController(typeof(SqlSchemaExportGenerateScriptsAsOptionGroupController))]
	[Devart.Shell.OptionGroup(Name = "SqlServerGenerateScriptAs", Feature = "SchemaTools")]
	internal class SqlGenerateScriptsAsOptionsGroup : SqlSchemaExportOptionGroup
	{
		public SqlGenerateScriptsAsOptionsGroup()
		{
			// Matches the Name in the OptionGroup attribute. Clone copies this field explicitly.
			optionGroup = "SqlServerGenerateScriptAs";
		}

		[PersistentAttribute]
		[DefaultValue(default(GeneateScriptType))]
		public GeneateScriptType GeneateScriptType
		{
			get;
			set;
		}

		/// <summary>
		/// Overrides the inherited option so that its default in this group is false.
		/// </summary>
		[DefaultValue(false)]
		public override bool ScriptSensitivityClassification
		{
			get;
			set;
		}

		/// <summary>
		/// Copies optionGroup first, then lets CopyTo copy the other options, and finally sets
		/// ServerInformation, which CopyTo is not relied on to carry.
		/// </summary>
		public override object Clone()
		{
			SqlGenerateScriptsAsOptionsGroup sqlGenerateScriptsAsOptionsGroup = new SqlGenerateScriptsAsOptionsGroup();
			sqlGenerateScriptsAsOptionsGroup.optionGroup = this.optionGroup;
			CopyTo(sqlGenerateScriptsAsOptionsGroup);
			sqlGenerateScriptsAsOptionsGroup.ServerInformation = ServerInformation;
			return sqlGenerateScriptsAsOptionsGroup;
		}

		public override object GetValue(string optionName)
		{
			// A virtual option with no property of its own: it reads as the inverse of
			// ScriptExtendedProperties, so true there gives false here.
			if (optionName == "IgnoreDatabaseObjectExtendedProperties")
			{
				return !ScriptExtendedProperties;
			}
			return base.GetValue(optionName);
		}

		public override bool IsOptionSupported(string optionName)
		{
			// Reports the virtual option as supported so that callers query it through GetValue.
			if (optionName == "IgnoreDatabaseObjectExtendedProperties")
			{
				return true;
			}
			return base.IsOptionSupported(optionName);
		}

		public override string ToString()
		{
			return MsSqlSR.SqlGenerateScriptAsOptionPage;
		}
	}
}

namespace w8tq
{
	[Devart.Shell.OptionGroupController(typeof(Devart.SytaTor.SchemaTools.SqlServer.SqlSchemaExportOptionGroupController<SqlGenerateScriptsWizardOptionsGroup>))]
	[Devart.Shell.OptionGroup(Name = "SqlServerGenerateScriptsWizard", Feature = "SchemaExportImport")]
	class SqlGenerateScriptsWizardOptionsGroup : Devart.SytaTor.SchemaTools.SqlServer.SqlSchemaExportOptionGroup
	{
		/// <summary>
		/// Works like the "generate as" group's Clone. This class sets no optionGroup in a
		/// constructor, so it copies whatever value the instance holds.
		/// </summary>
		public override object Clone()
		{
			SqlGenerateScriptsWizardOptionsGroup optionsGroup = new SqlGenerateScriptsWizardOptionsGroup();
			optionsGroup.optionGroup = this.optionGroup;
			this.CopyTo(optionsGroup);
			optionsGroup.ServerInformation = base.ServerInformation;
			return optionsGroup;
		}

		public override string ToString()
		{
			return SR.GenerateScriptOptionPage;
		}
	}
}

namespace Devart.SytaTor.SchemaTools.SqlServer
{
	class SqlSchemaExportGenerateScriptsAsOptionGroupController : SqlSchemaExportOptionGroupController<SqlGenerateScriptsAsOptionsGroup>
	{
		/// <summary>
		/// Ignores context and group. Only these three option names are hidden, and every other
		/// name is visible.
		/// </summary>
		public override bool IsVisible(object context, IOptionGroup group, string name)
		{
			return name != "ScriptCreateDatabase" && name != "DisableForeignKeys" && name != "DropKeys";
		}

		/// <summary>
		/// Only ScriptUseDatabase gets a description; every other option gets null.
		/// </summary>
		public override string GetDescription(object context, IOptionGroup group, string name)
		{
			if (name == "ScriptUseDatabase")
			{
				return MsSqlSR.SchemaExport_ScriptUseDatabaseShortDescription;
			}
			return null;
		}
	}
}
