/*
 * Builds "Permission" documentation nodes for SQL Server permissions, always relative to the model
 * given to the constructor. The list overload keeps only permissions whose target is that model.
 * Build records state, action and grantee name. BuildDependencies later swaps that name for the
 * matching user node or, failing that, schema node. BuildDatabasePermissions and
 * BuildObjectPermissions instead treat the stored model as a principal and list its own
 * permissions. The first keeps only database-level targets. The second keeps targets whose parent
 * object is known and non-system, sorted by target name and then type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace SytaTor.Copilot.Documenter.Builders.SqlServer
{

	class PermissionModelBuilder : IModelBuilder
	{
		/// <summary>
		/// Holds the target object for the list overload, and must be a SqlPrincipalModel for the
		/// two principal methods, whose casts throw otherwise.
		/// </summary>
		private IDbObjectModel m_model;


		public PermissionModelBuilder(IDbObjectModel model)
		{
			m_model = model;
		}

		#region IModelBuilder Members

		public IDocModel Build(IDbObjectModel model, IDocModel parent, BuilderContext context)
		{
			SqlPermissionModel permissionModel = (SqlPermissionModel)model;
			DocModel docModel = new DocModel("Permission");
			docModel.Owner = parent;

			docModel.AddProperty(new IncludableProperty("PermissionState", permissionModel.State, PresentationType.String, DocumenterSR.PropertyNameType));
			docModel.AddProperty(new IncludableProperty("Action", permissionModel.Permission, PresentationType.String, DocumenterSR.PropertyNameAction));
			// The grantee is stored as a plain name string so BuildDependencies can resolve it
			// later; a null Grantee throws here.
			docModel.AddProperty(new IncludableProperty("DatabaseOwner", permissionModel.Grantee.Name, PresentationType.String, DocumenterSR.PropertyNameOwner));

			return docModel;
		}

		public void BuildDependencies(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> dependencies)
		{
			// The value must still be the name string written by Build, or the cast throws.
			IProperty ownerProperty = model.GetProperty("DatabaseOwner");
			string ownerName = (string)ownerProperty.Value;

			// Both User and Schema entries must exist in the dictionary. Users are searched first
			// with an ordinal, case-sensitive name match, and schemas only if no user matches.
			IDocModel owner = dependencies[DbObjectType.User].FirstOrDefault(u => string.Equals(u.Name, ownerName, StringComparison.Ordinal));
			if (owner == null)
				owner = dependencies[DbObjectType.Schema].FirstOrDefault(s => string.Equals(s.Name, ownerName, StringComparison.Ordinal));

			// When neither lookup matches, the property keeps the name string.
			if (owner != null)
				ownerProperty.Value = owner;
		}

		#endregion

		public IncludableList<IDocModel> Build(IList<IDbObjectModel> models, IDocModel parent)
		{
			IncludableList<IDocModel> includableList = new IncludableList<IDocModel>(models.Count);
			// The foreach casts each element, so any model that is not a SqlPermissionModel throws
			// InvalidCastException.
			foreach (SqlPermissionModel model in models)
			{
				// A permission matches by identity, or by equal type and an ordinal name match
				// when the target is a separate reference to the same object.
				if (ReferenceEquals(model.Target, m_model) ||
					model.Target.Type == m_model.Type && string.Equals(model.Target.Name, m_model.Name, StringComparison.Ordinal))
				{
					includableList.Add(Build(model, parent, null));
				}
			}
			return includableList;
		}

		public IncludableList<IDocModel> BuildDatabasePermissions()
		{
			IEnumerable<IDbObjectModel> permissions = ((SqlPrincipalModel)m_model).Permissions;
			// Count() enumerates the permissions once just to size the list, and the loop
			// enumerates them again.
			IncludableList<IDocModel> includableList = new IncludableList<IDocModel>(permissions.Count());
			foreach (SqlPermissionModel model in permissions)
			{
				if (model.Target == null || model.Target.Type != DbObjectType.Database)
					continue;

				DocModel docModel = new DocModel("Permission");
				docModel.AddProperty(new IncludableProperty("PermissionState", model.State, PresentationType.String, DocumenterSR.PropertyNameType));
				docModel.AddProperty(new IncludableProperty("Action", model.Permission, PresentationType.String, DocumenterSR.PropertyNameAction));
				includableList.Add(docModel);
			}
			return includableList;
		}

		public IncludableList<IDocModel> BuildObjectPermissions()
		{
			IEnumerable<IDbObjectModel> permissions = ((SqlPrincipalModel)m_model).Permissions;
			IncludableList<IDocModel> includableList = new IncludableList<IDocModel>(permissions.Count());
			foreach (SqlPermissionModel model in permissions)
			{
				// Skips unresolved targets, database-level targets, and targets whose parent is
				// missing, unresolved or a system object.
				if (model.Target == null || model.Target.Type == DbObjectType.Database || !IsAddingPermissionModelCondition(model.Target.Parent))
					continue;

				DocModel docModel = new DocModel("Permission");
				docModel.AddProperty(new IncludableProperty("TargetName", model.Target.Name, PresentationType.String, DocumenterSR.PropertyObjectName));
				// Prefers the resolved object's type and falls back to the type recorded on the
				// reference.
				docModel.AddProperty(new IncludableProperty("TargetType", model.Target.Object == null ? model.Target.Type : model.Target.Object.Type, PresentationType.String, DocumenterSR.PropertyObjectType));
				docModel.AddProperty(new IncludableProperty("PermissionState", model.State, PresentationType.String, DocumenterSR.PropertyNameType));
				docModel.AddProperty(new IncludableProperty("Action", model.Permission, PresentationType.String, DocumenterSR.PropertyNameAction));
				includableList.Add(docModel);
			}
			includableList.Sort(SortComparison);
			return includableList;
		}

		private bool IsAddingPermissionModelCondition(IDbObjectReference reference)
		{
			return reference != null && reference.Object != null && !reference.Object.IsSystem;
		}

		/// <summary>
		/// Orders by TargetName with culture-sensitive string comparison, then breaks ties by the
		/// DbObjectType enum's underlying value. A null TargetName in the first node throws.
		/// </summary>
		private int SortComparison(IDocModel docModel1, IDocModel docModel2)
		{
			string value1 = docModel1.GetPropertyValue<string>("TargetName");
			string value2 = docModel2.GetPropertyValue<string>("TargetName");

			int result = value1.CompareTo(value2);
			if (result == 0)
			{
				DbObjectType objectType1 = docModel1.GetPropertyValue<DbObjectType>("TargetType");
				DbObjectType objectType2 = docModel2.GetPropertyValue<DbObjectType>("TargetType");
				return objectType1.CompareTo(objectType2);
			}
			return result;
		}
	}
}
