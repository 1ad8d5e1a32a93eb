/*
 * Adds a 'permissions' switch to the 'document' command line of the SQL Server documenter.
 * ReadOption parses it into showPermissions. After the base setup, InitializeOptions passes that
 * flag with the Permissions key to SetIncludableRecurcive for each selected model.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.ConsoleMode;
using Devart.SytaTor.Documenter.Model;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;

namespace Devart.SytaTor.Documenter.SqlServer
{
	[CommandLineProvider("document", Feature = "DocumenterCmd")]
	internal class SqlDocumenterCommandLine : CommandLineProvider
	{
		/// <summary>
		/// Defaults to true, so permissions stay included when the switch is not given.
		/// </summary>
		private bool showPermissions = true;

		public SqlDocumenterCommandLine()
			: base(Constants.SqlProviderId)
		{
		}

		public override string OperationDescription
		{
			get { return ConsoleSR.CommandLineProvider_DocumenterOperationDescription; }
		}

		public override IDictionary<string, string> GetOptionsDescription(string sectionId, CommandLineOutputFormatType outputFormat)
		{
			IDictionary<string, string> options = base.GetOptionsDescription(sectionId, outputFormat);
			options.Add("permissions", SqlDocumenterSR.PermissionsCommandLineParameterDescription);
			return options;
		}

		public override void ReadOption(string sectionId, ICommandLineOption option)
		{
			// Option names match case-insensitively, so 'Permissions' and 'PERMISSIONS' both
			// qualify; every other option goes to the base class.
			if (option.Name.ToLowerInvariant().Equals("permissions"))
			{
				bool? showPermissionsParameter = ConvertToBool(option.Value);

				// A value ConvertToBool cannot read as a boolean yields null and ends parsing with
				// a usage error naming the switch.
				if (!showPermissionsParameter.HasValue)
				{
					throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ErrorsRes.CmdLineUnknownSwitch, option.Name));
				}

				this.showPermissions = (bool)showPermissionsParameter;
			}
			else
				base.ReadOption(sectionId, option);
		}

		protected override void InitializeOptions(GenerationOptions genOptions, GenerationModel generationModels, DocModel[] selectedModels)
		{
			// Base initialization runs first, so the permissions flag is applied on top of it.
			base.InitializeOptions(genOptions, generationModels, selectedModels);

			foreach (var model in selectedModels)
			{
				this.SetIncludableRecurcive(model, DocModel.PropertyName.Permissions, this.showPermissions);
			}
		}
	}
}
