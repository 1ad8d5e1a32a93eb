using System.Collections;
using System.Data;
using Devart.ComponentModel;
using Devart.Shell;
using Devart.SytaTor.Copilot.Data;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// The common part of the metadata providers: the container, the owners of a call and the
	/// catalogue queries on the context's connection.
	/// </summary>
	public abstract class MetadataProviderBase
	{
		protected MetadataProviderBase(IIocContainer container)
		{
			Container = Argument.VerifyNotNull(container, "container");
		}

		protected IIocContainer Container { get; private set; }

		/// <summary>
		/// The schema a call's names resolve in (the schema parameter, else the factory's default).
		/// </summary>
		protected string GetSchemaName(CopilotContext context, ParametersMap parameters)
		{
			IDefaultNameMap map = Container.Resolve<IDefaultNameMapFactory>().Create(context, parameters);
			return map.GetCurrentOwner(DeclarationType.Schema);
		}

		protected static string GetObjectName(ParametersMap parameters)
		{
			string name;
			return parameters.TryGet(ChatToolParameters.ObjectName.Name, out name) ? name : null;
		}

		/// <summary>
		/// Runs a catalogue query in the context's database.
		/// </summary>
		protected static void ExecuteReader(CopilotContext context, string query, IDictionary parameters, ReaderReadDelegate action)
		{
			QueryHelper.ExecuteReader(context.Connection.ConnectionSupport, query, parameters, action, context.Database);
		}

		protected static string GetString(IDataReader reader, string column)
		{
			int ordinal = reader.GetOrdinal(column);
			return reader.IsDBNull(ordinal) ? null : reader.GetValue(ordinal).ToString();
		}
	}
}
