using System;
using System.Collections.Generic;
using Devart.SytaTor.Documenter.Serialization;
using Devart.SytaTor.Documenter.SqlServer.Serialization;
using Devart.SytaTor.Documenter.ViewModel;
using Devart.SytaTor.Repository;
using Devart.SytaTor.SqlServer.Builders;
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
	/// reader provider, the model rules, the dependencies builder, the project connection
	/// serializer, the document's view-model factory and a model builder per documented object
	/// kind (under the kind's name).
	/// </summary>
	[IocRegistration]
	internal class IocModuleRegistration : IIocModuleRegistration
	{
		public void Register(IIocContainerBuilder builder)
		{
			IIocContainerBuilder sql = builder.CreateContainer(Constants.SqlProviderId);
			sql.Register<SqlServerReaderProvider, IServerReaderProvider>();
			sql.Register<SqlServerDocModelUtils, DocModelUtils>();
			sql.Register<SqlServerDependenciesBuilder, DependeciesBuilder>();
			sql.Register<SqlServerDocConnectionSerializer, DocConnectionSerializer>();
			sql.Register<SqlServerViewModelFactory, IViewModelFactory>();
			sql.Register<SqlServerModelBuilder, IModelBuilder>(DbObjectType.Server.ToString());
			sql.Register<SqlDatabaseModelBuilder, IModelBuilder>(DbObjectType.Database.ToString());
			sql.Register<SqlSchemaModelBuilder, IModelBuilder>(DbObjectType.Schema.ToString());
			sql.Register<SqlTableModelBuilder, IModelBuilder>(DbObjectType.Table.ToString());
			sql.Register<SqlViewModelBuilder, IModelBuilder>(DbObjectType.View.ToString());
			sql.Register<SqlProcedureModelBuilder, IModelBuilder>(DbObjectType.Procedure.ToString());
			sql.Register<SqlScalarFunctionModelBuilder, IModelBuilder>(DbObjectType.ScalarFunction.ToString());
			sql.Register<SqlTableValuedFunctionModelBuilder, IModelBuilder>(DbObjectType.TableValuedFunction.ToString());
			sql.Register<SqlSynonymModelBuilder, IModelBuilder>(DbObjectType.Synonym.ToString());
			sql.Register<SqlSequenceModelBuilder, IModelBuilder>(DbObjectType.Sequence.ToString());
			sql.Register<SqlRuleModelBuilder, IModelBuilder>(DbObjectType.Rule.ToString());
			sql.Register<SqlDataTypeModelBuilder, IModelBuilder>(DbObjectType.DataType.ToString());
			sql.Register<SqlUserTableTypeModelBuilder, IModelBuilder>(DbObjectType.UserTableType.ToString());
			sql.Register<SqlQueueModelBuilder, IModelBuilder>(DbObjectType.Queue.ToString());
		}
	}
}
