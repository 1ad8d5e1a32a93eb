/*
 * Builds a "Server" doc model that shows the server's product version, edition and product level.
 */
using System.Collections.Generic;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SqlServer.Builders
{
	/// <summary>
	/// Builds the documentation model of a server: its version, edition and level.
	/// </summary>
	internal class SqlServerModelBuilder : IModelBuilder
	{
		private ITextCache _cache;

		public SqlServerModelBuilder(ITextCache cache)
		{
			_cache = cache;
		}

		public IDocModel Build(IDbObjectModel input, IDocModel owner, BuilderContext context)
		{
			// Only a SqlServerModel is accepted; any other model throws InvalidCastException.
			var server = (SqlServerModel)input;
			DocModel docModel = new DocModel("Server");
			docModel.Id = server.UID;
			docModel.Name = server.Name;
			docModel.Owner = owner;
			docModel.AddProperty(new IncludableProperty("ProductVersion", server.ProductVersion, PresentationType.String, "Product Version"));
			docModel.AddProperty(new IncludableProperty("Edition", server.Edition, PresentationType.String, "Edition"));
			docModel.AddProperty(new IncludableProperty("ProductLevel", server.ProductLevel, PresentationType.String, "Product Level"));
			return docModel;
		}

		/// <summary>
		/// No dependencies are built for a server; the method does nothing.
		/// </summary>
		public void BuildDependencies(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> docModels)
		{
		}
	}
}
