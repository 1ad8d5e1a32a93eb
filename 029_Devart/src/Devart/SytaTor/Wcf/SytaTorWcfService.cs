using System;
using System.Data;
using System.Globalization;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Wcf
{
	/// <summary>
	/// The service the application hosts for the add-ins (WcfServiceModule opens it). A provider's
	/// service gives its ids and builds its own command parameters; the base answers the calls of
	/// ISytaTorWcfService from them.
	/// </summary>
	public abstract class SytaTorWcfService : ISytaTorWcfService
	{
		protected abstract Guid DebuggerId { get; }

		protected abstract Guid ProviderId { get; }

		protected abstract Guid EditorFactoryId { get; }

		/// <summary>
		/// The command group of the provider's database comparison; empty when it has none.
		/// </summary>
		protected virtual string CompareCommandGroup
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// The provider's parameter for the type code (the value GetParameterType gives).
		/// </summary>
		protected abstract IDataParameter CreateCommandParameter(string name, int type, ParameterDirection direction, object value);

		/// <summary>
		/// The type code of a parameter; the base gives its DbType.
		/// </summary>
		protected virtual int GetParameterType(IDbDataParameter parameter)
		{
			return (int)parameter.DbType;
		}

		/// <summary>
		/// Compiles the object on its server, with debug information when debug is true.
		/// </summary>
		protected abstract void Compile(IDbObject dbObject, bool debug);

		public Guid GetProviderId()
		{
			return ProviderId;
		}

		public Guid GetDebuggerId()
		{
			return DebuggerId;
		}

		public Guid GetEditorFactoryId()
		{
			return EditorFactoryId;
		}

		public string GetCompareCommandGroup()
		{
			return CompareCommandGroup;
		}

		public WcfCommandParameter BuildCommandParameter(WcfCommandParameter parameter)
		{
			if (parameter == null)
			{
				throw new ArgumentNullException("parameter");
			}
			IDataParameter built = CreateCommandParameter(parameter.Name, parameter.Type, parameter.Direction, (object)parameter.Value ?? DBNull.Value);
			IDbDataParameter dbParameter = built as IDbDataParameter;
			return new WcfCommandParameter
			{
				Name = built.ParameterName,
				Type = dbParameter != null ? GetParameterType(dbParameter) : parameter.Type,
				Direction = built.Direction,
				Value = built.Value == null || built.Value == DBNull.Value ? null : Convert.ToString(built.Value, CultureInfo.InvariantCulture)
			};
		}
	}
}
