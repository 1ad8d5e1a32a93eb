using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using Devart.Shell;
using Devart.Shell.Core.CommandLine;
using Devart.SytaTor.Trial;

namespace Devart.SytaTor.Utils.ConsoleMode
{
	/// <summary>
	/// Base of the command-line providers that work on a server. It reads the "connection" option,
	/// a connection string (/connection:"Data Source=&lt;server&gt;;Initial Catalog=&lt;database&gt;;
	/// Integrated Security=True", or Data Source=standin:&lt;data file&gt; for the SQL Server
	/// stand-in); before the work PrepareConnections makes the connection from it
	/// (ConnectionSupport), and CheckConnection opens it, failing with exit code 40.
	/// </summary>
	public abstract class ConnectableCommandLineProvider : BaseCommandLineProvider
	{
		/// <summary>
		/// The exit code of a connection that cannot be opened.
		/// </summary>
		public const int ExitCodeConnectionFailed = 40;

		private const string ConnectionOption = "connection";

		private readonly Guid providerId;
		private readonly bool connectionRequired;

		/// <param name="providerId">The provider whose connections the command makes.</param>
		/// <param name="connectionRequired">True when the base itself reports a missing connection
		/// option; providers that check it in their own CheckForRequiredOptions pass false.</param>
		protected ConnectableCommandLineProvider(Guid providerId, bool connectionRequired)
		{
			this.providerId = providerId;
			this.connectionRequired = connectionRequired;
		}

		/// <summary>
		/// The connection string the "connection" option gave; a provider may rewrite it before
		/// PrepareConnections makes the connection.
		/// </summary>
		protected string ConnectionString { get; set; }

		/// <summary>
		/// The connection made by PrepareConnections; null before that, or when no connection
		/// option was given.
		/// </summary>
		protected IDataConnectionSupport ConnectionSupport { get; private set; }

		public override IDictionary<string, string> GetOptionsDescription(string argument, CommandLineOutputFormatType format)
		{
			IDictionary<string, string> options = base.GetOptionsDescription(argument, format);
			options[ConnectionOption] = "The connection string of the server: /connection:\"Data Source=<server>;Initial Catalog=<database>;User ID=<login>;Password=<password>\" (or Integrated Security=True).";
			return options;
		}

		public override void ReadOption(string argument, ICommandLineOption option)
		{
			if (string.Equals(GetOptionLongValue(option.Name), ConnectionOption, StringComparison.OrdinalIgnoreCase))
			{
				ConnectionString = option.Value;
				return;
			}
			base.ReadOption(argument, option);
		}

		protected override string CheckForRequiredOptions(string argName)
		{
			if (connectionRequired && string.IsNullOrEmpty(ConnectionString))
			{
				return ConnectionOption;
			}
			return base.CheckForRequiredOptions(argName);
		}

		/// <summary>
		/// Stops with exit code 20 when the product is not licensed and its evaluation has run out;
		/// otherwise makes the connection (PrepareConnections).
		/// </summary>
		/// <exception cref="CommandLineException">The evaluation has expired (exit code 20).</exception>
		protected override void BeforeDoWork(ICommandLine cmdLine)
		{
			base.BeforeDoWork(cmdLine);
			if (!ProductLicense.Licensed && ProductLicense.EvaluationExpired)
			{
				throw new CommandLineException(ExitCodeTrialExpired, ShellSR.ErrorCodesTrialExpired);
			}
			PrepareConnections();
		}

		/// <summary>
		/// Makes the connection (not yet open) from ConnectionString.
		/// </summary>
		/// <exception cref="CommandLineUsageException">The connection string is malformed.</exception>
		protected virtual void PrepareConnections()
		{
			if (string.IsNullOrEmpty(ConnectionString))
			{
				ConnectionSupport = null;
				return;
			}
			try
			{
				ConnectionSupport = new DataConnection(new DataConnectionModel(providerId, ConnectionString)).ConnectionSupport;
			}
			catch (ArgumentException ex)
			{
				throw InvalidConnectionString(ex);
			}
		}

		/// <summary>
		/// The usage error of a malformed connection string.
		/// </summary>
		private CommandLineUsageException InvalidConnectionString(ArgumentException ex)
		{
			return new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, "The connection string '{0}' is not valid: {1}", ConnectionString, ex.Message));
		}

		/// <summary>
		/// Opens the connection.
		/// </summary>
		/// <exception cref="CommandLineUsageException">No connection option was given, or the connection string is malformed.</exception>
		/// <exception cref="CommandLineException">The connection cannot be opened (exit code 40).</exception>
		protected void CheckConnection()
		{
			if (ConnectionSupport == null)
			{
				throw new CommandLineUsageException(string.Format(CultureInfo.CurrentCulture, ShellSR.CmdLineMissingSwitch, ConnectionOption));
			}
			try
			{
				ConnectionSupport.Open();
			}
			catch (DbException ex)
			{
				throw new CommandLineException(ExitCodeConnectionFailed, ex.Message, ex);
			}
			catch (InvalidOperationException ex)
			{
				throw new CommandLineException(ExitCodeConnectionFailed, ex.Message, ex);
			}
			catch (ArgumentException ex)
			{
				throw InvalidConnectionString(ex);
			}
		}
	}
}
