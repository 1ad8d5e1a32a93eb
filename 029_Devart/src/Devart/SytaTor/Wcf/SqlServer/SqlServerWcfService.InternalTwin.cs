/*
 * Adapts the shared WCF service base to SQL Server by supplying fixed identifiers and converting
 * parameter types between integers and SqlType values.
 */
using System;
using System.Data;

using Devart.Data.SqlServer;
using Devart.SytaTor;
using Devart.SytaTor.Wcf;

namespace Devart.SytaTor.Wcf.SqlServer
{
	internal class SqlServerWcfService : SytaTorWcfService
	{
		#region Abstract members override

		protected override Guid DebuggerId
		{
			get { return Devart.SytaTor.Constants.SqlServerDebugger; }
		}

		protected override Guid ProviderId
		{
			get { return Devart.SytaTor.Constants.SqlProviderId; }
		}

		protected override string CompareCommandGroup
		{
			get { return "SqlDatabaseCompare"; }
		}

		protected override Guid EditorFactoryId
		{
			get { return DocumentFactories.SqlServerCommonDocumentIdGuid; }
		}

		protected override IDataParameter CreateCommandParameter(
			  string parameterName, int dbType, ParameterDirection direction, object value)
		{
			// The integer dbType is cast straight to SqlType, so callers must pass that enum's
			// numeric value; GetParameterType returns the same number, keeping the round trip
			// consistent.
			var p = new SqlParameter()
			{
				ParameterName = parameterName,
				SqlType = (SqlType)dbType,
				Direction = direction,
				Value = value,
			};
			return p;
		}

		protected override int GetParameterType(IDbDataParameter p)
		{
			var val= p as SqlParameter;
			// Parameters not created by this provider fall back to the base mapping.
			if (val is null)
				return base.GetParameterType(p);
			return (int)val.SqlType;
		}

		protected override void Compile(IDbObject obj, bool compileParents)
		{
		}

		#endregion
	}
}
