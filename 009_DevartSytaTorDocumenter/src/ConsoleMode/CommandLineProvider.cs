/*
 * Turns the documenter's command-line switches into one generation run. ReadOption matches each
 * switch against the public fields of DocumenterCommandLineParameters, converts its text to the
 * field's type and stores it in the shared parameters instance. Switches that match no field go to
 * the base provider. DoWorkInternal then drives ConsoleDocumentationGenerator in a fixed order and
 * applies the stored switches only after the project and model are loaded, so the switches win
 * over project values. The class also serves as the generator's IOutput, routing messages, errors
 * and progress to its base's console writers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;
using Devart.SytaTor.Documenter.GenerationManager;
using Devart.SytaTor.Utils.ConsoleMode;

namespace Devart.SytaTor.Documenter.ConsoleMode
{
	/// <summary>
	/// Base of the "document" command of a provider. It reads one switch per
	/// DocumenterCommandLineParameters field, then drives ConsoleDocumentationGenerator: the
	/// connection or the project file, the model, the databases, the options, the generation.
	/// Exit codes: 15 no connection, 30 a project that cannot be read, 40 a connection that
	/// cannot be opened.
	/// </summary>
	public abstract class CommandLineProvider : ConnectableCommandLineProvider, IOutput
	{
		/// <summary>
		/// Only public instance fields are gathered, once for the type; each one is a switch that
		/// ReadOption sets through reflection.
		/// </summary>
		private static readonly FieldInfo[] parameterFields = typeof(DocumenterCommandLineParameters).GetFields(BindingFlags.Public | BindingFlags.Instance);

		private readonly Guid providerId;
		/// <summary>
		/// ReadOption fills this in place while the command line is parsed, and DoWorkInternal and
		/// InitializeOptions read it afterwards, so every option must be read before work starts.
		/// </summary>
		private readonly DocumenterCommandLineParameters parameters = new DocumenterCommandLineParameters();

		protected CommandLineProvider(Guid providerId)
			: base(providerId, false)
		{
			this.providerId = providerId;
		}

		/// <summary>
		/// The switches read so far.
		/// </summary>
		public DocumenterCommandLineParameters Parameters
		{
			get { return parameters; }
		}

		public override IDictionary<string, string> GetOptionsDescription(string sectionId, CommandLineOutputFormatType outputFormat)
		{
			// Adds the documenter's switches on top of the base descriptions; the indexer
			// overwrites any base entry with the same key.
			IDictionary<string, string> options = base.GetOptionsDescription(sectionId, outputFormat);
			options["projfile"] = "The documenter project file (.ddoc) that selects the connections, objects and options.";
			options["database"] = "A comma-separated list of the databases to document, or ALLDATABASES.";
			options["path"] = "The folder the documentation is written into.";
			options["output"] = "The name of the output folder (HTML, Markdown) or file (PDF).";
			options["format"] = "The output format: Html (default), Markdown or Pdf.";
			options["title"] = "The title of the cover page.";
			options["logo"] = "The logo image file of the cover page.";
			options["created"] = "The date format of the creation date on every page.";
			options["description"] = "The description of the cover page.";
			options["author"] = "The author shown on every page.";
			options["copyright"] = "The copyright shown on every page.";
			options["header"] = "The header shown on every page.";
			options["timestamp"] = "Yes to append the date and time to the output name.";
			return options;
		}

		public override void ReadOption(string sectionId, ICommandLineOption option)
		{
			string name = GetOptionLongValue(option.Name);
			// Matching ignores case and uses the SwitchAttribute name or, without the attribute,
			// the field name, so /Format and /format select the same field.
			FieldInfo field = parameterFields.FirstOrDefault(f => string.Equals(GetSwitchName(f), name, StringComparison.OrdinalIgnoreCase));
			if (field == null)
			{
				base.ReadOption(sectionId, option);
				return;
			}
			// ConvertSwitchValue throws before SetValue runs, so a bad value leaves the field as
			// it was.
			field.SetValue(parameters, ConvertSwitchValue(field, option));
			// The connection switch is kept in the parameters and also handed to the base
			// ReadOption; every other matched switch stops here and never reaches the base.
			if (field.Name == "Connection")
			{
				base.ReadOption(sectionId, option);
			}
		}

		private static string GetSwitchName(FieldInfo field)
		{
			var attribute = (DocumenterCommandLineParameters.SwitchAttribute)Attribute.GetCustomAttribute(field, typeof(DocumenterCommandLineParameters.SwitchAttribute));
			return attribute == null ? field.Name : attribute.Name;
		}

		/// <summary>
		/// The switch's value as the field's type: text, a format name or a yes/no value.
		/// </summary>
		/// <exception cref="CommandLineUsageException">The value is not one of the type's.</exception>
		private static object ConvertSwitchValue(FieldInfo field, ICommandLineOption option)
		{
			if (field.FieldType == typeof(FileFormat?))
			{
				FileFormat format;
				// TryParse ignores case, so "markdown" gives FileFormat.Markdown. IsDefined is
				// needed as well because TryParse also accepts numeric text such as "7", even when
				// no member has that value.
				if (!Enum.TryParse(option.Value, true, out format) || !Enum.IsDefined(typeof(FileFormat), format))
					throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ErrorsRes.CmdLineUnknownSwitch, option.Name));
				return format;
			}
			if (field.FieldType == typeof(bool?))
			{
				// ConvertToBool gives null for text it does not recognize, and that becomes a
				// usage error naming the switch.
				bool? value = ConvertToBool(option.Value);
				if (!value.HasValue)
					throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ErrorsRes.CmdLineUnknownSwitch, option.Name));
				return value;
			}
			// Every other field is a string and takes the switch text unchanged.
			return option.Value;
		}

		protected override int DoWorkInternal(ICommandLine cmdLine)
		{
			IIocContainer container = ServiceManager.GetContainer(providerId);
			var generator = new ConsoleDocumentationGenerator(container, this);
			// A provider without connection support passes a null connection on unchanged.
			IDataConnection connection = ConnectionSupport == null ? null : ConnectionSupport.DataConnection;
			if (!string.IsNullOrEmpty(parameters.ProjFile))
			{
				// With a project file, the command-line connection travels with the project;
				// without one, it is set directly.
				generator.LoadProject(parameters.ProjFile, connection);
			}
			else
			{
				generator.SetConnection(connection);
			}

			// The order matters: the model is loaded from the chosen connection or project, the
			// databases are selected in it, and only then are the switches applied, so a switch
			// replaces the value the project set.
			generator.LoadModel();
			generator.SelectDatabases(parameters.Databases);
			InitializeOptions(generator.Options, generator.CoverPage, generator.Databases);
			generator.Generate();
			return ExitCodeSuccess;
		}

		/// <summary>
		/// Applies the switches to the options and the cover page: given switches replace what
		/// the project set.
		/// </summary>
		protected virtual void InitializeOptions(GenerationOptions genOptions, GenerationModel generationModels, DocModel[] selectedModels)
		{
			// Path and Output are taken only when non-empty, so a switch with empty text keeps the
			// project's or the default value.
			if (!string.IsNullOrEmpty(parameters.Path))
				genOptions.Path = parameters.Path;
			if (!string.IsNullOrEmpty(parameters.Output))
				genOptions.Output = parameters.Output;
			if (parameters.DocumentFormat.HasValue)
				genOptions.FileFormat = parameters.DocumentFormat.Value;
			if (parameters.Timestamp.HasValue)
				genOptions.AppendTimestamp = parameters.Timestamp.Value;

			// The cover fields test only for null, so a switch given with empty text replaces the
			// project's value with an empty string, unlike Path and Output above.
			if (parameters.DocTitle != null)
				generationModels.Title = parameters.DocTitle;
			if (parameters.DocDescription != null)
				generationModels.Description = parameters.DocDescription;
			if (parameters.DocLogo != null)
				generationModels.TitleImage = parameters.DocLogo;
			if (parameters.Created != null)
				generationModels.CreatedDateFormat = parameters.Created;
			if (parameters.Author != null)
				generationModels.Author = parameters.Author;
			if (parameters.Copyright != null)
				generationModels.Copyright = parameters.Copyright;
			if (parameters.Header != null)
				generationModels.Header = parameters.Header;
		}

		/// <summary>
		/// Includes or leaves out the member of that name in the model and every model below it.
		/// </summary>
		protected void SetIncludableRecurcive(IDocModel model, string memberName, bool included)
		{
			// A fresh visited set per call lets the walk reach each model once, even when models
			// are reachable from several places.
			SetIncludable(model, memberName, included, new HashSet<IDocModel>());
		}

		private static void SetIncludable(IDocModel model, string memberName, bool included, HashSet<IDocModel> visited)
		{
			// HashSet.Add returns false on a second visit, which ends the walk there.
			if (model == null || !visited.Add(model))
				return;
			// A member that is missing or is not IIncludable is left alone, and the walk still
			// continues below this model.
			var member = model.GetMember(memberName) as IIncludable;
			if (member != null)
				member.Included = included;
			var collection = model as DocModelCollection;
			if (collection != null)
			{
				foreach (IDocModel item in collection)
					SetIncludable(item, memberName, included, visited);
			}
			// Only collections this model owns are entered; a collection with another Owner is
			// reached, if at all, through its owner.
			foreach (IProperty child in model.Members)
			{
				var childModel = child.Value as DocModelCollection;
				if (childModel != null && childModel.Owner == model)
					SetIncludable(childModel, memberName, included, visited);
			}
		}

		/// <summary>
		/// A progress over this command's output, named after the kind when name is null.
		/// </summary>
		internal IProgress CreateProgress(ProgressKind kind, string name)
		{
			// A null name falls back to the kind's enum name, so every progress has a label.
			return new ProgressProvider(name ?? kind.ToString(), this);
		}

		void IOutput.WriteMessage(string message)
		{
			WriteMessage(message);
		}

		void IOutput.WriteError(string message)
		{
			// Errors are written as lines of the Error category rather than as plain messages.
			WriteCategoryLine(ErrorCategory.Error, message);
		}

		void IOutput.WriteProgress(string message, string progressName)
		{
			WriteProgressMessage(message, progressName);
		}
	}
}
