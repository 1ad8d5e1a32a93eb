using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Devart.Shell;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Security.Sql;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The SQL Server comparison service. It scripts the security objects (logins, users, roles,
	/// schemas, their memberships and permissions) through SqlSecurityScriptBuilder. Options read:
	/// CompareSecurityObjectPrivileges (permissions scripted), AddTransactionIsolationLevel with
	/// TransactionIsolationLevel (a SET TRANSACTION ISOLATION LEVEL batch first). With no options
	/// the defaults of SchemaComparisonOptions apply.
	/// </summary>
	public class ComparisonService : IComparisonService
	{
		public ComparisonService()
			: this(ServiceManager.GetContainer(Constants.SqlProviderId))
		{
		}

		public ComparisonService(IIocContainer container)
		{
			Container = container;
		}

		public IIocContainer Container { get; private set; }

		public string GetAlterScript(IComparisonServiceParameters parameters)
		{
			if (parameters == null)
			{
				throw new ArgumentNullException("parameters");
			}
			IOptionGroup options = parameters.Options ?? new SchemaComparisonOptions();
			bool comparePrivileges = GetOption(options, "CompareSecurityObjectPrivileges", true);
			string script = SqlSecurityScriptBuilder.GetScript(parameters.Source ?? new List<IDbObject>(), parameters.Target ?? new List<IDbObject>(), comparePrivileges);
			if (script.Length == 0 || !GetOption(options, "AddTransactionIsolationLevel", false))
			{
				return script;
			}
			TransactionIsolationLevel level = options.IsOptionSupported("TransactionIsolationLevel") ? options.GetValue<TransactionIsolationLevel>("TransactionIsolationLevel") : TransactionIsolationLevel.Serializable;
			return new StringBuilder("SET TRANSACTION ISOLATION LEVEL ").Append(GetLevelText(level)).Append(Environment.NewLine).Append("GO").Append(Environment.NewLine).Append(script).ToString();
		}

		public void WriteAlterScript(System.IO.TextWriter writer, IComparisonServiceParameters parameters)
		{
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			writer.Write(GetAlterScript(parameters));
		}

		private static bool GetOption(IOptionGroup options, string name, bool defaultValue)
		{
			return options.IsOptionSupported(name) ? options.GetValue<bool>(name) : defaultValue;
		}

		/// <summary>
		/// The level as SET TRANSACTION ISOLATION LEVEL writes it (synchronization scripts too).
		/// </summary>
		internal static string GetLevelText(TransactionIsolationLevel level)
		{
			switch (level)
			{
				case TransactionIsolationLevel.ReadUncommitted:
					return "READ UNCOMMITTED";
				case TransactionIsolationLevel.ReadCommitted:
					return "READ COMMITTED";
				case TransactionIsolationLevel.RepeatableRead:
					return "REPEATABLE READ";
				case TransactionIsolationLevel.Snapshot:
					return "SNAPSHOT";
				default:
					return "SERIALIZABLE";
			}
		}
	}
}
