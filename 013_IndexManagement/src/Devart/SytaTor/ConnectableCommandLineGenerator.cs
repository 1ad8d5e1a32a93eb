using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Devart.Shell;

namespace Devart.SytaTor
{
	/// <summary>
	/// Writes the command-line text of a command that works on a server: the quoted path of the
	/// command-line program (when the parameters need it), then one "/name" or "/name:value"
	/// option per attribute, separated by spaces. A value with spaces or shell characters is
	/// quoted, a quote in it doubled. This class writes "connection", "database" and "password";
	/// a derived generator writes its own attributes in AppendAttributeText.
	/// </summary>
	public class ConnectableCommandLineGenerator
	{
		/// <summary>
		/// The command-line program, beside the running program.
		/// </summary>
		private const string ProgramFileName = "sytatorsqlcmd.exe";

		private readonly IIocContainer container;
		private readonly ConnectableCommandLineParameters parameters;

		public ConnectableCommandLineGenerator(IIocContainer container, ConnectableCommandLineParameters parameters)
		{
			this.container = container;
			this.parameters = Devart.ComponentModel.Argument.VerifyNotNull(parameters, "parameters");
		}

		protected IIocContainer Container
		{
			get { return container; }
		}

		protected ConnectableCommandLineParameters Parameters
		{
			get { return parameters; }
		}

		/// <summary>
		/// The command-line text of the attributes, in their order.
		/// </summary>
		public string GetCommandLineText(IEnumerable<string> attributes)
		{
			StringBuilder sb = new StringBuilder();
			if (Parameters.NeedAssemblyName)
			{
				sb.Append(Quote(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ProgramFileName), true));
			}
			foreach (string attribute in attributes)
			{
				AppendAttributeText(sb, attribute);
			}
			return sb.ToString();
		}

		/// <exception cref="ArgumentException">The generator does not know the attribute.</exception>
		protected virtual void AppendAttributeText(StringBuilder sb, string attributeName)
		{
			switch (attributeName)
			{
				case "connection":
					AppendFormatedAttributeText(sb, attributeName, Parameters.Connection != null ? Parameters.Connection.ConnectionString : null);
					return;
				case "database":
					AppendFormatedAttributeText(sb, attributeName, Parameters.DatabaseName);
					return;
				case "password":
					AppendFormatedAttributeText(sb, attributeName, Parameters.Password);
					return;
				default:
					throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The command-line attribute '{0}' is not supported.", attributeName), "attributeName");
			}
		}

		/// <summary>
		/// Appends " /name" when value is null, otherwise " /name:value" with the value quoted
		/// where it needs to be.
		/// </summary>
		protected void AppendFormatedAttributeText(StringBuilder sb, string attributeName, string value)
		{
			if (sb.Length > 0)
			{
				sb.Append(' ');
			}
			sb.Append('/').Append(attributeName);
			if (value != null)
			{
				sb.Append(':').Append(Quote(value, false));
			}
		}

		/// <summary>
		/// Appends the attribute with the file path GetFileAttributeValue gives for it.
		/// </summary>
		protected void AppendFileAttributeText(StringBuilder sb, string attributeName)
		{
			AppendFormatedAttributeText(sb, attributeName, GetFileAttributeValue(attributeName) ?? string.Empty);
		}

		/// <summary>
		/// The file path of a file attribute; a derived generator maps its own attributes.
		/// </summary>
		/// <exception cref="ArgumentException">The generator has no such file attribute.</exception>
		protected virtual string GetFileAttributeValue(string attributeName)
		{
			throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "The command-line attribute '{0}' is no file attribute.", attributeName), "attributeName");
		}

		private static string Quote(string value, bool always)
		{
			if (!always && value.Length > 0 && value.IndexOfAny(new[] { ' ', '\t', '"', '&', '|', '<', '>', '^', ';', ',', '=' }) < 0)
			{
				return value;
			}
			return "\"" + value.Replace("\"", "\"\"") + "\"";
		}
	}
}
