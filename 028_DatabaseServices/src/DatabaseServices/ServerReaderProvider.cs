/*
 * Picks the readers to run from the type of the object being expanded. A server gets a
 * database-list loader, plus a version loader on Azure. Databases, schemas and procedures each get
 * one reader, and any other type gets none.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;
using Devart.Shell;
using System;

namespace DatabaseServices
{
	class ServerReaderProvider : IServerReaderProvider
	{
		public IDbObjectModel GetServerModel(ILocation location)
		{
            return new SqlServerModel(location) { Name = string.Empty };
		}
		public void PrepareReaders(IDataConnectionSupport project, IServerReaderContext context)
		{
		}

		public void FillReaders(IServerReaderContext context)
		{
			if (context.Parent.Type == DbObjectType.Server)
			{
				// The unboxing cast throws if the IsSqlAzure property is null or is not a bool.
				bool isAzure = (bool)((IPropertyProvider)context.ServerInfo).GetProperty("IsSqlAzure");
				context.AddReader(new DatabaseListLoader(isAzure));
				if (isAzure)
				{
					context.AddReader(new ServerVersionLoader());
				}
			}
			else if (context.Parent.Type == DbObjectType.Database)
			{
				context.AddReader(new TestClassLoader());
			}
			else if (context.Parent.Type == DbObjectType.Schema)
			{
				context.AddReader(new TestListReader());
			}
			else if (context.Parent.Type == DbObjectType.Procedure)
			{
				context.AddReader(new ProcedureDefinitionLoader());
			}
		}
	}
}
