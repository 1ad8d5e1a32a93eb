/*
 * Registers two commands in the Execute Script command group and binds each to a handler and a
 * status check. Generate Scripts asks for a file and exports the connection's database, with table
 * data, into it. Generate Script As exports one object into a string and puts the result on the
 * clipboard. Both paths clone a stored option group, set its ServerInformation from the
 * connection, build an ISchemaExportTemplate with CreateTemplate, and let Export write into a
 * TextWriter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;
using Devart.SytaTor.Compare;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Interfaces.SchemaTools;

namespace Devart.SytaTor.SchemaTools.SqlServer
{
	/// <summary>
	/// The schema-tools commands of SQL Server: Generate Scripts writes the database of the
	/// current connection to a script file (the options of the Generate Scripts page), Generate
	/// Script As puts the script of the selected object, read from its database, on the clipboard
	/// (the options of the Generate Script As page). Both run the ISchemaExport of the SQL Server
	/// container.
	/// </summary>
	[Guid("1D259068-471D-4C22-A9D6-23088034D1D6")]
	[Module("1D259068-471D-4C22-A9D6-23088034D1D6", false, Feature = "SchemaTools")]
	class SqlSchemaToolsModule : ModuleBase
	{
		public const string GenerateScriptsCommand = "GenerateScripts";

		public const string GenerateScriptAsCommand = "GenerateScriptAs";

		/// <summary>
		/// Multiline makes ^ match at each line start; $1 keeps the indent, $2 holds any OR ALTER,
		/// and $3 holds the module keyword. With the replacement "$1ALTER$3", "  CREATE OR ALTER
		/// PROC dbo.p" becomes "  ALTER PROC dbo.p", while CREATE TABLE lines are left as they are.
		/// </summary>
		private static readonly Regex CreateModule = new Regex(@"^(\s*)CREATE(\s+OR\s+ALTER)?(\s+(VIEW|PROCEDURE|PROC|FUNCTION|TRIGGER)\b)", RegexOptions.IgnoreCase | RegexOptions.Multiline);

		public override void RegisterCommands(ICommandsIntegration commands)
		{
			base.RegisterCommands(commands);
			commands.AddGroup(ExecuteScriptModule.CommandGroup);
			commands.Add(GenerateScriptsCommand, ExecuteScriptModule.CommandGroup, ExecuteScriptModule.CommandGroup, SchemaToolsSR.GenerateScriptsCommandText, SchemaToolsSR.GenerateScriptsCommandToolTip);
			// Unlike Generate Scripts, this command is registered as contextual.
			commands.Add(GenerateScriptAsCommand, ExecuteScriptModule.CommandGroup, ExecuteScriptModule.CommandGroup, SchemaToolsSR.GenerateScriptAsCommandText, SchemaToolsSR.GenerateScriptAsCommandToolTip, -1, CommandBehaviour.Contextual);
		}

		public override void Attach(IShellIntegration shellIntegration)
		{
			CommandTarget.RegisterCommandHandlers(GenerateScriptsCommand, ExecuteScriptModule.CommandGroup, GenerateScripts, CanGenerateScripts);
			CommandTarget.RegisterCommandHandlers(GenerateScriptAsCommand, ExecuteScriptModule.CommandGroup, GenerateScriptAs, CanGenerateScriptAs);
			base.Attach(shellIntegration);
		}

		/// <summary>
		/// Generate Scripts is a part of the editions that have schema export and import.
		/// </summary>
		private static void CanGenerateScripts(ICommand command, ref CommandStatus status, object instance)
		{
			// Visibility follows the feature as well, so the command is hidden, not only disabled,
			// in editions without it.
			command.Visible = command.Enabled = ServiceManager.Features.IsAvailable("SchemaExportImport");
			status = CommandStatus.Handled;
		}

		/// <summary>
		/// Generate Script As is on for the objects it scripts: those of a schema, not a schema or
		/// a database.
		/// </summary>
		private static void CanGenerateScriptAs(ICommand command, ref CommandStatus status, object instance)
		{
			// Falls back to the node's NodeObject when the instance is a tree node rather than the
			// object itself.
			IDbObject dbObject = instance as IDbObject ?? (instance is INode ? ((INode)instance).NodeObject as IDbObject : null);
			command.Enabled = dbObject != null && DbObjectScripter.IsSchemaKind(dbObject.ObjectType);
			status = CommandStatus.Handled;
		}

		private static void GenerateScripts(ICommand command, ref CommandStatus status, object instance)
		{
			IDataConnectionSupport connectionSupport = GetConnectionSupport(instance);
			// The feature is checked again here because the handler can be called without the
			// status check.
			if (connectionSupport == null || !ServiceManager.Features.IsAvailable("SchemaExportImport"))
			{
				status = CommandStatus.NotHandled;
				return;
			}
			// The default file name comes from the database, or is "script.sql" when Database is
			// null.
			using (SaveFileDialog dialog = new SaveFileDialog { Filter = "SQL files (*.sql)|*.sql|All files (*.*)|*.*", FileName = (connectionSupport.Database ?? "script") + ".sql" })
			{
				if (dialog.ShowDialog(ServiceManager.MainWindow) != DialogResult.OK)
				{
					// A cancelled dialog still reports Success; nothing is written.
					status = CommandStatus.Success;
					return;
				}
				GenerateScripts(connectionSupport, connectionSupport.Database, dialog.FileName);
			}
			status = CommandStatus.Success;
		}

		/// <summary>
		/// Writes the script of every object of the database, with the tables' data, to the file.
		/// </summary>
		internal static void GenerateScripts(IDataConnectionSupport connectionSupport, string database, string fileName)
		{
			// ServerInformation is set on the object Clone returns, not on the group held by
			// Options.
			SqlSchemaExportOptionGroup options = (SqlSchemaExportOptionGroup)((SqlSchemaExportOptionGroup)ServiceManager.Options.GetOptionGroup("SqlServerGenerateScriptsWizard")).Clone();
			options.ServerInformation = connectionSupport.ServerInformation;
			ISchemaExportTemplate template = CreateTemplate(database, options);
			template.IncludeData = true;
			// StreamWriter(fileName) creates or overwrites the file, and the writer is closed
			// after the export.
			using (StreamWriter writer = new StreamWriter(fileName))
			{
				Export(connectionSupport, template, writer);
			}
		}

		private static void GenerateScriptAs(ICommand command, ref CommandStatus status, object instance)
		{
			IDbObject dbObject = instance as IDbObject;
			INode node = instance as INode;
			if (dbObject == null && node != null)
			{
				dbObject = node.NodeObject as IDbObject;
			}
			// The object's own connection wins; otherwise the connection is found from the
			// instance or from the current connection.
			IDataConnectionSupport connectionSupport = dbObject != null && dbObject.ConnectionSupport != null ? dbObject.ConnectionSupport : GetConnectionSupport(instance);
			if (dbObject == null || connectionSupport == null)
			{
				status = CommandStatus.NotHandled;
				return;
			}
			DbObject withDatabase = dbObject as DbObject;
			// The database name comes from the DbObject when it has one, and from the connection
			// otherwise.
			Clipboard.SetText(GenerateScriptAs(connectionSupport, withDatabase != null && withDatabase.Database != null ? withDatabase.Database.Name : connectionSupport.Database, dbObject));
			status = CommandStatus.Success;
		}

		/// <summary>
		/// The script of the object as the Generate Script As options ask: CREATE, ALTER (for a
		/// module), DROP, or DROP and CREATE.
		/// </summary>
		internal static string GenerateScriptAs(IDataConnectionSupport connectionSupport, string database, IDbObject dbObject)
		{
			SqlGenerateScriptsAsOptionsGroup options = (SqlGenerateScriptsAsOptionsGroup)((SqlGenerateScriptsAsOptionsGroup)ServiceManager.Options.GetOptionGroup("SqlServerGenerateScriptAs")).Clone();
			options.ServerInformation = connectionSupport.ServerInformation;
			// The drop text is built before any export: the Drop option returns it alone, and
			// DropAndCreate puts it before the script, each ending with a GO batch separator.
			string drop = DbObjectScripter.ToSchemaObject(dbObject).GetDropText() + Environment.NewLine + "GO" + Environment.NewLine;
			if (options.GeneateScriptType == GeneateScriptType.Drop)
			{
				return drop;
			}
			ISchemaExportTemplate template = CreateTemplate(database, options);
			// With ExportAll off, only the objects listed in DatabaseObjects are exported: here
			// one entry under the object's type, named "schema.name", or just the name when the
			// schema is empty.
			template.ExportAll = false;
			template.DatabaseObjects[dbObject.ObjectType] = new List<string> { string.IsNullOrEmpty(dbObject.SchemaName) ? dbObject.Name : dbObject.SchemaName + "." + dbObject.Name };
			string script;
			using (StringWriter writer = new StringWriter())
			{
				Export(connectionSupport, template, writer);
				script = writer.ToString();
			}
			switch (options.GeneateScriptType)
			{
				case GeneateScriptType.Alter:
					// Only module headers are rewritten, so for a table the Alter option gives the
					// same text as Create.
					return CreateModule.Replace(script, "$1ALTER$3");
				case GeneateScriptType.DropAndCreate:
					return drop + script;
				// Covers Create.
				default:
					return script;
			}
		}

		private static ISchemaExportTemplate CreateTemplate(string database, IOptionGroup options)
		{
			// The template and the exporter are both resolved from the SQL Server provider's
			// container on each call.
			ISchemaExportTemplate template = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<ISchemaExportTemplate>();
			template.Database = database;
			template.Options = options;
			return template;
		}

		private static void Export(IDataConnectionSupport connectionSupport, ISchemaExportTemplate template, TextWriter writer)
		{
			ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<ISchemaExport>().Export(connectionSupport, template, writer);
		}

		private static IDataConnectionSupport GetConnectionSupport(object instance)
		{
			// When nothing is found for the instance, the currently selected connection is used,
			// and null is returned if there is none.
			IDataConnectionSupport connectionSupport = PopupProviderUtils.GetConnectionSupportByObject(instance, true);
			if (connectionSupport == null)
			{
				IDataConnection connection = DataConnectionUtils.GetCurrentConnection();
				connectionSupport = connection != null ? connection.ConnectionSupport : null;
			}
			return connectionSupport;
		}
	}
}
