using System;
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.DbObjectModels.SqlServer;
using SytaTor.Copilot.Documenter.Builders.SqlServer;

namespace Devart.SytaTor.SqlServer.Builders
{
	/// <summary>
	/// What the builders of the SQL Server objects share: the description (the MS_Description
	/// extended property), the other extended properties, the permissions on the object and the
	/// objects a schema holds.
	/// </summary>
	internal static class SqlBaseModelBuilder
	{
		/// <summary>
		/// The name of the extended property that holds an object's description.
		/// </summary>
		public const string DescriptionPropertyName = "MS_Description";

		/// <summary>
		/// The object's description; empty when it has none.
		/// </summary>
		public static string GetModelDescription(IDbObjectModel input)
		{
			SqlExtendedPropertyModel description = input.Members.GetMembersOfType(DbObjectType.ExtendedProperty).OfType<SqlExtendedPropertyModel>().FirstOrDefault(p => string.Equals(p.Name, DescriptionPropertyName, StringComparison.Ordinal));
			return description != null && description.Value != null ? description.Value : string.Empty;
		}

		/// <summary>
		/// Adds the object's extended properties but its description as a table (when it has
		/// any).
		/// </summary>
		public static void BuildSqlExtendedProperties(IDbObjectModel input, DocModel docModel)
		{
			IList<IDbObjectModel> properties = input.Members.GetMembersOfType(DbObjectType.ExtendedProperty);
			IncludableList<IDocModel> list = new ExtendedPropertyModelBuilder().Build(properties, docModel);
			if (list.Count > 0)
				docModel.AddMember(new IncludableProperty("ExtendedProperties", list, PresentationType.Grid, true, SqlDocumenterSR.PropertyNameExtendedProperties));
		}

		/// <summary>
		/// Adds the permissions granted or denied on the object (the permission models hung under
		/// it, or under the database for those that name the object as target).
		/// </summary>
		public static void BuildSqlPermissions(IDbObjectModel input, IDbObjectModel database, DocModel docModel)
		{
			var permissions = new List<IDbObjectModel>(input.Members.GetMembersOfType(DbObjectType.Permission));
			if (database != null && !ReferenceEquals(database, input))
				permissions.AddRange(database.Members.GetMembersOfType(DbObjectType.Permission).OfType<SqlPermissionModel>().Where(p => p.Target != null && ReferenceEquals(p.Target.Object, input)));
			if (permissions.Count == 0)
				return;
			IncludableList<IDocModel> list = new PermissionModelBuilder(input).Build(permissions, docModel);
			foreach (IDocModel permission in list)
			{
				var permissionDoc = (DocModel)permission;
				permissionDoc.Name = permission.GetPropertyValue<string>("Action");
			}
			docModel.AddMember(new IncludableProperty(DocModel.PropertyName.Permissions, list, PresentationType.SubModelArray, true, DocumenterSR.PropertyNamePermissions));
		}

		/// <summary>
		/// Adds to a schema the objects it holds (the models built below it).
		/// </summary>
		public static void BuildUsedBy(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> docModels)
		{
			var usedBy = new List<IDocModel>();
			foreach (KeyValuePair<DbObjectType, IEnumerable<IDocModel>> kind in docModels)
			{
				if (kind.Key == DbObjectType.Schema)
					continue;
				usedBy.AddRange(kind.Value.Where(m => IsBelow(m, model)));
			}
			if (usedBy.Count > 0)
				((DocModel)model).AddMember(new IncludableProperty("UsedBy", usedBy, PresentationType.Links, true, SqlDocumenterSR.PropertyNameUsedBy));
		}

		private static bool IsBelow(IDocModel model, IDocModel owner)
		{
			for (IDocModel current = model.Owner; current != null; current = current.Owner)
			{
				if (ReferenceEquals(current, owner))
					return true;
			}
			return false;
		}
	}
}
