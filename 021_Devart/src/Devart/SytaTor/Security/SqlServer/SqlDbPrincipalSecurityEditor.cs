/*
 * Provides the SQL Server principal editor, which resets cached database security data on reload
 * and builds change scripts by passing edited and original objects to a comparison service. Both
 * script methods fill their source and target lists first and then call AddAditionalObjects, so
 * subclasses can add related objects before the script is built. GetChangedObjects collects the
 * edited object, or the members of an edited group, together with the changed objects reported by
 * each enabled editor page.
 */
using Devart.Shell.Data;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Common.SqlServer;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.UI.Forms;
using Devart.Shell;
using Devart.Shell.IDE.UI.Forms;
using Devart.Shell.Integration;
using Devart.Shell.UI.Forms;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Devart.SytaTor.Security.SqlServer
{
	/// <summary>
	/// Represents the SQL principal editor.
	/// </summary>
	public class SqlDbPrincipalSecurityEditor : DbSecurityEditor
	{
		public SqlDbPrincipalSecurityEditor(IIocContainer container) : base(container)
		{
		}

		/// <summary>
		/// The editor always allows switching to another database.
		/// </summary>
		protected override bool CanChangeDatabase()
		{
			return true;
		}

		public override void Reload(IDbObject dbObject, bool reDescribe)
		{
			// When reDescribe is set, the owning database security is reset first, so the base
			// reload works from fresh properties rather than cached ones.
			if (reDescribe)
			{
				// The security object comes from the SQL provider container for this object's
				// connection, and the cast expects a SqlSecurity instance.
				SqlSecurity security = (SqlSecurity)ServiceManager.GetContainer(Devart.SytaTor.Constants.SqlProviderId).Resolve<ISecurityManager>().GetSecurityObject(dbObject.ConnectionSupport);
				DbPrincipalGroup sqlPrincipalCollection = dbObject as DbPrincipalGroup;
				if (sqlPrincipalCollection != null)
				{
					// For a group, the owner's database security is reset once for each member
					// user, so members that share an owner reset the same object more than once.
					foreach (IDbPrincipal sqlUser in sqlPrincipalCollection.Users)
					{
						IDbObject item = (IDbObject)sqlUser;
						security.GetDbSecurity(item.Owner).ResetProperties();
					}
				}
				else
				{
					// Objects not yet created in the database are skipped, and a null database
					// security result is ignored.
					if (!((DbObject)dbObject).IsNotCreated)
					{
						SqlDatabaseSecurity schemaCollection = security.GetDbSecurity(dbObject.Owner);
						if (schemaCollection != null)
							schemaCollection.ResetProperties();
					}
				}
			}
			// The base reload runs after any reset, whether or not reDescribe was set.
			base.Reload(dbObject, reDescribe);
		}

		/// <summary>
		/// Every script this editor builds uses these options: snapshot isolation in the
		/// transaction, no script header, ignore options omitted, and privileges compared on
		/// security objects.
		/// </summary>
		protected override void TuneSynchronizationOptions(IOptionGroup options)
		{
			options.SetValue("AddTransactionIsolationLevel", true);
			options.SetValue("TransactionIsolationLevel", TransactionIsolationLevel.Snapshot);
			options.SetValue("GenerateScriptHeader", false);
			options.SetValue("OmitIgnoreOptions", true);
			options.SetValue("CompareSecurityObjectPrivileges", true);
		}

		/// <summary>
		/// Returns DDL text of the current user object.
		/// </summary>
		public override string GetCurrentDdlText(bool toUpdateDatabase)
		{
			if (ComparisonService != null)
			{
				// The target list starts empty, so the comparison has no database copy to match
				// the local object against.
				List<IDbObject> changed = new List<IDbObject> { this.localObject };
				List<IDbObject> original = new List<IDbObject>();
				AddAditionalObjects(changed, original, SynchronizationOptions);
                // A new parameter object is resolved on each call and filled with the options and
                // both lists.
                IComparisonServiceParameters parm = Container.Resolve<IComparisonServiceParameters>();
                parm.Options = SynchronizationOptions;
				parm.Source = changed;
				parm.Target = original;
				return ComparisonService.GetAlterScript(parm);
			}
			else
			{
				// Without a comparison service, the text comes from GetAlterText against the
				// database object.
				return localObject.GetAlterText(GetDbObject());
			}
		}
		/// <summary>
		/// Returns an ALTER text of the current user object.
		/// </summary>
		public override string GetCurrentAlterText(bool toUpdateDatabase)
		{
			if (ComparisonService != null)
			{
				// A group is compared member by member, with both the local group and the database
				// group expanded into their member objects.
				if (this.localObject is DbPrincipalGroup)
				{
					List<IDbObject> changed = new List<IDbObject>();
					((SqlPrincipalGroup)localObject).AddObjects(changed);
					List<IDbObject> original = new List<IDbObject>();
					((SqlPrincipalGroup)GetDbObject()).AddObjects(original);
					AddAditionalObjects(changed, original, SynchronizationOptions);
                    IComparisonServiceParameters parm = Container.Resolve<IComparisonServiceParameters>();
                    parm.Options = SynchronizationOptions;
					parm.Source = changed;
					parm.Target = original;
					return ComparisonService.GetAlterScript(parm);
				}
				else
				{
					// A single object is compared directly against its database copy.
					List<IDbObject> changed = new List<IDbObject> { this.localObject };
					List<IDbObject> original = new List<IDbObject> { GetDbObject() };
					AddAditionalObjects(changed, original, SynchronizationOptions);
                    IComparisonServiceParameters parm = Container.Resolve<IComparisonServiceParameters>();
                    parm.Options = SynchronizationOptions;
					parm.Source = changed;
					parm.Target = original;
					return ComparisonService.GetAlterScript(parm);
				}
			}
			else
			{
				return localObject.GetAlterText(GetDbObject());
			}
		}

		/// <summary>
		/// Adds aditional objects to compare.
		/// </summary>
		protected virtual void AddAditionalObjects(List<IDbObject> changedObjects, List<IDbObject> originalObjects, IOptionGroup options)
		{
		}

		/// <summary>
		/// A page is reloaded only if it exists, is enabled and is not the active page; its State
		/// is reset to NotDefined before it is loaded into the controls again.
		/// </summary>
		protected void ReloadPage(string name)
		{
			IEditorPage page = ((EditorPageInfoCollection<EditorPageInfo>)(this.EditorPages))[name].EditorPage;
			if (page != null && this.ActiveEditorPage != page && ((Control)page).Enabled)
			{
				page.State = PageState.NotDefined;
				this.LoadToControlsPage(null, page, false);
			}
		}

        /// <summary>
        /// Returns the edited object or the collection of edited objects with privileges constructed in the current editor.
        /// </summary>
		public System.Collections.Generic.IList<object> GetChangedObjects()
		{
			// The first entry is either the local object or a list of group members, and each
			// later entry holds one page's changed objects.
			List<object> result = new List<object>();
			SqlPrincipalGroup collection = this.LocalObject as SqlPrincipalGroup;
			if (collection == null)
				result.Add(LocalObject);
			else
			{
				List<IDbObject> list = new List<IDbObject>();
				collection.AddObjects(list);
				result.Add(list);
			}

			foreach (EditorPageInfo pageInfo in this.EditorPages.PageInfos)
			{
				IEditorPage page = pageInfo.EditorPage;
				if (page != null && ((Control)page).Enabled)
				{
					Type t = page.GetType();
					System.Reflection.MethodInfo method = null;
					// The search walks up the base types because private methods declared on a
					// base class are not returned for a derived type; the first parameterless
					// non-public instance GetChangedObjects found is the one used.
					while ((method == null && t != null))
					{
						method = t.GetMethod("GetChangedObjects", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, Type.DefaultBinder, Type.EmptyTypes, null);
						t = t.BaseType;
					}
					if (method != null)
					{
						// A return value that is not an IList of IDbObject is added as null.
						System.Collections.Generic.IList<IDbObject> changedObjects = method.Invoke(page, null) as System.Collections.Generic.IList<IDbObject>;
						result.Add(changedObjects);
					}
				}
			}
			return result;
		}
	}
}
