using System.Collections.Generic;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Builds the documentation model of one kind of database object; registered in the
	/// provider's container under the DbObjectType name.
	/// </summary>
	public interface IModelBuilder
	{
		/// <summary>
		/// The documentation model of the object.
		/// </summary>
		IDocModel Build(IDbObjectModel input, IDocModel owner, BuilderContext context);

		/// <summary>
		/// Replaces names in the model by the models they name, once every model is built.
		/// </summary>
		void BuildDependencies(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> docModels);
	}
}
