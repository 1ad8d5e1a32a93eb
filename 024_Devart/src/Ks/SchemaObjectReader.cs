/*
 * Base for readers of schema-scoped objects. BeforeFetch loads the schema collection, and
 * InitRootInfo, which subclasses call at the end of Read, uses it to make the schema the object's
 * root and parent before setting the root owner.
 */
using Devart.SytaTor;
using Devart.SytaTor.Repository;
using Devart.SytaTor.SourceControl.SqlServer;

namespace Ks
{
	internal abstract class SchemaObjectReader : ServerObjectReader
	{
		private IDescribeModelCollection schemas;

		private int schemaIndex;

		public SchemaObjectReader(string describeObjectKind)
			: base(describeObjectKind)
		{
		}

		public override void BeforeFetch()
		{
			base.BeforeFetch();
			schemas = base.Context.GetCollection(this, DbObjectType.Schema);
		}

		protected void InitRootInfo(IDbObjectModel model, string schemaName, DbObjectType ownerType = null)
		{
			IDbObjectModel schemaModel = IDescribeModelCollectionExtensions.GetOrCreateModel(schemas, schemaName, ref schemaIndex);
			// When no schema model is returned, the object is left without a parent, root or
			// owner.
			if (schemaModel != null)
			{
				model.RootUID = (model.ParentUID = schemaModel.UID);
				model.Parent = CreateReference(schemaModel.Name, DbObjectType.Schema);
				SetRootOwner(model, ownerType);
			}
		}
	}
}
