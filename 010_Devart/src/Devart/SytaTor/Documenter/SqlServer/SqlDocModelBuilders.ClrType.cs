/*
 * Turns a SQL Server CLR type object into a documentation model of type ClrType. The
 * single-argument Build returns a template with the same property and member keys as the filled
 * model, but with null values. The other Build reads nulls, default, rule, length and assembly
 * from a SqlClrTypeModel, then attaches dependency lists and the SQL script through the stored
 * text cache. BuildDependencies runs afterwards against the dictionary of all built models. It
 * swaps the assembly name for the matching assembly model and converts the using lists.
 */
namespace Devart.SytaTor.Documenter.SqlServer
{
	#region Namespaces

	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Devart.SytaTor.DbObjectModels.SqlServer;
	using Devart.SytaTor.Documenter;
	using Devart.SytaTor.SqlServer;

	#endregion

	internal class ClrTypeModelBuilder : IModelBuilder, IEmptyModelBuilder
	{
		#region Fields

		/// <summary>
		/// Text cache passed to ModelBuilderUtils.AddSqlScriptProperty when the SQL script member
		/// is added; this class only stores it.
		/// </summary>
		private ITextCache cache;

		#endregion

		#region .ctor

		public ClrTypeModelBuilder(ITextCache cache)
		{
			this.cache = cache;
		}

		#endregion

		#region IEmptyModelBuilder Members

		/// <summary>
		/// Builds an empty template: every property and member is registered with a null value, and
		/// each member's includable flag is true.
		/// </summary>
		public IDocModel Build(IDocModel parent)
		{
			var model = new DocModel(DocType.ClrType)
			{
				Owner = parent
			};

			model.AddProperty(new IncludableProperty(DocModel.PropertyName.Nulls, null, PresentationType.LookRight, DocumenterSR.PropertyNameNulls));
			model.AddProperty(new IncludableProperty("BaseTypeName", null, PresentationType.LookRight, SqlDocumenterSR.PropertyNameBaseType));
			model.AddProperty(new IncludableProperty(DocModel.PropertyName.Default, null, PresentationType.LookRight, DocumenterSR.PropertyNameDefault));
			model.AddProperty(new IncludableProperty(DocModel.PropertyName.BoundRule, null, PresentationType.LookRight, SqlDocumenterSR.PropertyNameBoundRule));
			model.AddProperty(new IncludableProperty(DocModel.PropertyName.Length, null, PresentationType.LookRight, DocumenterSR.PropertyNameLength));
			model.AddProperty(new IncludableProperty(DocModel.PropertyName.Assembly, null, PresentationType.LookRight, SqlDocumenterSR.PropertyNameAssembly));

			// Members, unlike the summary properties above, take an explicit includable flag, set
			// to true throughout the template.
			model.AddMember(new IncludableProperty(DocModel.PropertyName.Description, null, PresentationType.Text, true, DocumenterSR.PropertyNameDescription));
			model.AddMember(new IncludableProperty(DocModel.PropertyName.Permissions, null, PresentationType.SubModelArray, true, DocumenterSR.PropertyNamePermissions));
			model.AddMember(new IncludableProperty(SqlDocModel.PropertyName.ExtendedProperties, null, PresentationType.SubModelArray, true, SqlDocumenterSR.PropertyNameExtendedProperties));
			model.AddMember(new IncludableProperty(DocModel.PropertyName.SqlScript, null, PresentationType.LargeText, true, DocumenterSR.PropertyNameSqlScript));
			model.AddMember(new IncludableProperty(SqlDocModel.PropertyName.DependsOn, null, PresentationType.UsingList, true, SqlDocumenterSR.PropertyNameDependsOn));
			model.AddMember(new IncludableProperty(DocModel.PropertyName.UsedBy, null, PresentationType.UsingList, true, SqlDocumenterSR.PropertyNameUsedBy));

			return model;
		}

		public IDocModel Build(IDbObjectModel model, IDocModel parent, BuilderContext context)
		{
			// Direct cast, so any model that is not a SqlClrTypeModel throws InvalidCastException.
			var clrTypeModel = (SqlClrTypeModel)model;

			var docModel = new DocModel(DocType.ClrType)
			               {
				               Id = clrTypeModel.UID,
				               ImageId = 2422,
				               Name = clrTypeModel.ModelName.FullName,
				               Owner = parent,
			               };

			// The database is reached two levels above the type's parent object; the cast throws
			// if that object is not a SqlDatabaseModel.
			var db = (SqlDatabaseModel)model.Parent.Object.Parent.Object;
			// Only a database that is neither system nor read-only makes the description
			// includable; a read-only user database gives false.
			bool isUserObject = !db.IsSystem && !db.IsReadOnly;

			docModel.AddMember(new IncludableProperty(DocModel.PropertyName.Description, clrTypeModel.GetDescription(), PresentationType.Text, isUserObject, DocumenterSR.PropertyNameDescription));

			// The stored NotNull flag is negated for display, so NotNull true shows Nulls as
			// false.
			bool nullsAllowed = clrTypeModel.Properties.GetProperty<bool>(SqlTypeModel.PropertyName.NotNull);
			docModel.AddProperty(new IncludableProperty(DocModel.PropertyName.Nulls, !nullsAllowed, PresentationType.LookRight, DocumenterSR.PropertyNameNulls));
			// The base type name is always an empty string here; the key is still added, as in the
			// template.
			docModel.AddProperty(new IncludableProperty("BaseTypeName", string.Empty, PresentationType.LookRight, SqlDocumenterSR.PropertyNameBaseType));

			var defaultReference = clrTypeModel.GetReference(SqlTypeModel.ReferenceName.DefaultObject);
			// A missing default or rule reference shows as an empty string rather than null.
			docModel.AddProperty(new IncludableProperty(DocModel.PropertyName.Default, defaultReference == null ? string.Empty : defaultReference.Name, PresentationType.LookRight, DocumenterSR.PropertyNameDefault));

			var ruleReference = clrTypeModel.GetReference(SqlTypeModel.ReferenceName.Rule);
			docModel.AddProperty(new IncludableProperty(DocModel.PropertyName.BoundRule, ruleReference == null ? string.Empty : ruleReference.Name, PresentationType.LookRight, SqlDocumenterSR.PropertyNameBoundRule));

			var isMaxLength = clrTypeModel.Properties.GetProperty<int?>(SqlTypeModel.PropertyName.MaxLength);
			docModel.AddProperty(new IncludableProperty(DocModel.PropertyName.Length, isMaxLength, PresentationType.LookRight, DocumenterSR.PropertyNameLength));
			// Holds the assembly name as a string; BuildDependencies may later replace it with the
			// assembly's documentation model.
			docModel.AddProperty(new IncludableProperty(DocModel.PropertyName.Assembly, clrTypeModel.Assembly.Name, PresentationType.LookRight, SqlDocumenterSR.PropertyNameAssembly));
			// Dependencies are resolved from the same grandparent object that supplied the
			// database above.
			clrTypeModel.SetDependsOn(clrTypeModel.Parent.Object.Parent.Object, docModel);
			clrTypeModel.SetUsedBy(docModel);

			ModelBuilderUtils.AddSqlScriptProperty(context.Container, context.ConnectionSupport, cache, clrTypeModel, docModel);
			return docModel;
		}

		/// <summary>
		/// Needs allModels to hold an Assembly entry; indexing a dictionary with a missing key
		/// throws KeyNotFoundException.
		/// </summary>
		public void BuildDependencies(IDocModel model, IDictionary<DbObjectType, IEnumerable<IDocModel>> allModels)
		{
			var assemblyNameProperty = model.GetProperty(DocModel.PropertyName.Assembly);

			var assemlyName = (string)assemblyNameProperty.Value;
			// Names are compared ordinally and case-sensitively, and the first hit wins; for
			// example, 'MyAsm' does not match 'myasm'.
			var assemblyModel = allModels[DbObjectType.Assembly].FirstOrDefault(m => string.Equals(m.Name, assemlyName));

			// With no match, the property keeps the plain name string.
			if (assemblyModel != null)
			{
				assemblyNameProperty.Value = assemblyModel;
			}

			model.ConvertUsingListToDependsOnList(allModels);
		}

		#endregion
	}
}
