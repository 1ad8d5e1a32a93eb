using System;
using System.Collections.Generic;
using Devart.SytaTor.Documenter.Serialization;
using Devart.SytaTor.Documenter.SqlServer.Serialization;
using Devart.SytaTor.Repository;
using Devart.Shell;
using Devart.Shell.Integration.Interfaces;

namespace Devart.SytaTor.Documenter.SqlServer
{
	public class ExportModule : IExportModule
	{
		/// <summary>
		/// Types the host discovers from this add-in: the IoC registration and the "document"
		/// command.
		/// </summary>
		public IEnumerable<Type> GetExports()
		{
			yield return typeof(IocModuleRegistration);
			yield return typeof(SqlDocumenterCommandLine);
		}
	}

	/// <summary>
	/// The SQL Server documenter's services, in the SQL Server provider's container: the catalog
	/// reader provider, the model rules, the dependencies builder, a model builder per object
	/// kind (under the kind's name), the document's view-model factory and the project
	/// connection serializer.
	/// </summary>
	[IocRegistration]
	internal class IocModuleRegistration : IIocModuleRegistration
	{
		public void Register(IIocContainerBuilder builder)
		{
			IIocContainerBuilder sql = builder.CreateContainer(Constants.SqlProviderId);
			// The catalog reader provider, the view-model factory and the model builders per kind
			// are out of the build for now (see 010_Devart.csproj): their readers, view-model
			// framework and model types are still missing.
			sql.Register<SqlServerDocModelUtils, DocModelUtils>();
			sql.Register<SqlServerDependenciesBuilder, DependeciesBuilder>();
			sql.Register<SqlServerDocConnectionSerializer, DocConnectionSerializer>();
		}
	}
}
