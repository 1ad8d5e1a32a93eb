/*
 * Provides the console form of Find Invalid Objects. ReadOption fills the databases and
 * object-types fields from the command line before DoWorkInternal runs; a null field means the
 * default. DoWorkInternal runs the provider's search synchronously with a ConsoleProgress that
 * only gathers found objects and errors. It then passes the found objects through the provider's
 * result view model, so the printed rows match the window's, and derives the exit code from the
 * errors. CancelAsync signals the same token source the progress hands to the search.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;
using Devart.SytaTor.FindInvalidObjects.Interfaces;
using Devart.SytaTor.FindInvalidObjects.Models;
using Devart.SytaTor.FindInvalidObjects.ViewModel;
using Devart.SytaTor.Utils.ConsoleMode;

namespace Devart.SytaTor.FindInvalidObjects.ConsoleMode
{
	/// <summary>
	/// The /findinvalidobjects command: runs the provider's Find Invalid Objects strategy on the
	/// databases of the connection (/databases, else the connection's database) for the object
	/// types (/types, else all) and writes a line per result row, the object's name as
	/// GetObjectName gives it.
	/// </summary>
	public abstract class FindInvalidObjectsCommandLineProvider : ConnectableCommandLineProvider
	{
		/// <summary>
		/// Compared case-insensitively with the long option name in ReadOption.
		/// </summary>
		private const string DatabasesOption = "databases";
		private const string TypesOption = "types";

		private readonly Guid providerId;
		/// <summary>
		/// Shared between CancelAsync and every ConsoleProgress, so one cancel reaches the running
		/// search.
		/// </summary>
		private readonly CancellationTokenSource cancellation = new CancellationTokenSource();
		/// <summary>
		/// Null until /databases is read; DoWorkInternal then falls back to the connection's
		/// database. The same holds for objectTypes, which falls back to all types.
		/// </summary>
		private List<string> databases;
		private List<string> objectTypes;

		/// <summary>
		/// The provider's name converter.
		/// </summary>
		protected readonly ISchemaObjectNameConverter nameConverter;

		protected FindInvalidObjectsCommandLineProvider(Guid providerId)
			: base(providerId, true)
		{
			this.providerId = providerId;
			nameConverter = ServiceManager.GetContainer(providerId).Resolve<ISchemaObjectNameConverter>();
		}

		public override string OperationDescription
		{
			get { return FindInvalidObjectsSR.CommandLineDescription; }
		}

		public override IDictionary<string, string> GetOptionsDescription(string argument, CommandLineOutputFormatType format)
		{
			IDictionary<string, string> options = base.GetOptionsDescription(argument, format);
			options[DatabasesOption] = FindInvalidObjectsSR.CommandLineDatabasesOption;
			// The list of valid types comes from the provider's connection provider each time help
			// is shown.
			options[TypesOption] = string.Format(CultureInfo.CurrentCulture, FindInvalidObjectsSR.CommandLineTypesOption, string.Join(", ", GetConnectionProvider().GetObjectTypes()));
			return options;
		}

		public override List<ExitCodeInfo> GetExitCodes()
		{
			List<ExitCodeInfo> codes = base.GetExitCodes();
			codes.Add(new ExitCodeInfo(ExitCodeFailed, ShellSR.ErrorCodesFailed));
			codes.Add(new ExitCodeInfo(ExitCodeConnectionFailed, "The connection cannot be opened"));
			return codes;
		}

		public override string GetSamples(string command, string commandArgument, CommandLineOutputFormatType format)
		{
			return FormatSamples("sytatorsqlcmd /" + command + " /connection:\"Data Source=server;Initial Catalog=Shop;Integrated Security=True\" /types:View,Procedure", format);
		}

		public override void ReadOption(string argument, ICommandLineOption option)
		{
			string name = GetOptionLongValue(option.Name);
			if (string.Equals(name, DatabasesOption, StringComparison.OrdinalIgnoreCase))
			{
				// Database names are not checked against the server here.
				databases = SplitList(option.Value);
				return;
			}
			if (string.Equals(name, TypesOption, StringComparison.OrdinalIgnoreCase))
			{
				objectTypes = SplitList(option.Value);
				List<string> known = GetConnectionProvider().GetObjectTypes().ToList();
				// Validation is case-insensitive. The first unknown name is reported in the usage
				// exception.
				string unknown = objectTypes.FirstOrDefault(t => !known.Contains(t, StringComparer.OrdinalIgnoreCase));
				if (unknown != null)
				{
					throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ShellSR.CmdLineInvalidArgument, unknown));
				}
				// Replaces each name with the provider's own spelling. For example,
				// "/types:view,PROCEDURE" becomes "View","Procedure" when the provider lists
				// those. An empty value gives an empty list, which is not null, so the all-types
				// default no longer applies.
				objectTypes = objectTypes.Select(t => known.First(k => string.Equals(k, t, StringComparison.OrdinalIgnoreCase))).ToList();
				return;
			}
			base.ReadOption(argument, option);
		}

		public override void CancelAsync()
		{
			cancellation.Cancel();
		}

		protected override int DoWorkInternal(ICommandLine cmdLine)
		{
			// The connection is checked first, so ConnectionSupport can be used below.
			CheckConnection();
			IIocContainer container = ServiceManager.GetContainer(providerId);
			var parameters = new FindInvalidObjectParameters(
				ConnectionSupport,
				databases ?? new List<string> { ConnectionSupport.Database },
				objectTypes ?? GetConnectionProvider().GetObjectTypes().ToList());
			var progress = new ConsoleProgress(cancellation.Token);
			var cache = new TextCache();
			// Runs on the calling thread and returns when the search ends, so progress.Found and
			// progress.Errors are complete afterwards.
			container.Resolve<IFindInvalidObjectStrategy>().Find(container, progress, parameters, cache);

			// Rows come from the view model, not from the objects directly, so one object may
			// print several lines.
			IInvalidObjectResultViewModel results = container.Resolve<IInvalidObjectResultViewModel>();
			foreach (InvalidObjectModel found in progress.Found)
			{
				results.AddResult(found);
			}
			foreach (ResultViewModelItem item in results.Items)
			{
				WriteMessage(GetObjectName(item));
			}
			// The "nothing found" message appears only when there are no rows and no errors.
			if (results.Items.Count == 0 && progress.Errors.Count == 0)
			{
				WriteMessage(FindInvalidObjectsSR.CommandLineNothingFound);
			}
			foreach (Exception error in progress.Errors)
			{
				Console.Error.WriteLine(error.Message);
			}
			// Any search error fails the run, even when rows were printed.
			return progress.Errors.Count > 0 ? ExitCodeFailed : ExitCodeSuccess;
		}

		/// <summary>
		/// The name written for a result row.
		/// </summary>
		protected abstract string GetObjectName(ResultViewModelItem modelItem);

		private IFindInvalidObjectConnectionProvider GetConnectionProvider()
		{
			return ServiceManager.GetContainer(providerId).Resolve<IFindInvalidObjectConnectionProvider>();
		}

		private static List<string> SplitList(string value)
		{
			// Both ',' and ';' separate items, and blank items are dropped. For example, " a, ;b "
			// gives ["a","b"].
			return (value ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(v => v.Trim()).Where(v => v.Length > 0).ToList();
		}

		/// <summary>
		/// Collects the objects the searchers post (each once, in the order found) and the errors
		/// that ended a search.
		/// </summary>
		private sealed class ConsoleProgress : IFindInvalidObjectProgress
		{
			/// <summary>
			/// Progress numbers and text messages are ignored. Only exceptions and found objects
			/// are kept.
			/// </summary>
			private readonly CancellationToken cancellationToken;

			public ConsoleProgress(CancellationToken cancellationToken)
			{
				this.cancellationToken = cancellationToken;
				Found = new List<InvalidObjectModel>();
				Errors = new List<Exception>();
			}

			public List<InvalidObjectModel> Found { get; private set; }

			public List<Exception> Errors { get; private set; }

			public CancellationToken CancellationToken
			{
				get { return cancellationToken; }
			}

			public int CurrentValue { get; set; }

			public int MaxValue { get; set; } = 100;

			public int StartValue { get; set; }

			public void StartProgress(string text)
			{
			}

			public void FinishProgress()
			{
			}

			public void SetMessage(string message)
			{
			}

			public void SetMessage(Exception exception)
			{
				Errors.Add(exception);
			}

			public void SetMessage(string step, InvalidObjectModel invalidObject)
			{
				// Duplicates are detected with InvalidObjectModel's equality, so the first report
				// keeps its place.
				if (!Found.Contains(invalidObject))
				{
					Found.Add(invalidObject);
				}
			}
		}
	}
}
