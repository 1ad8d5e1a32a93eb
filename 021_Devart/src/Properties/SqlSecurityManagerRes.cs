/*
 * Gives the Security Manager's editors and collection viewers typed access to their strings in the
 * SqlSecurityManagerRes resources of this assembly. One ResourceManager is made on first read, and
 * Culture applies only to this class. Every property read does a fresh lookup and returns null for
 * a key found in no culture.
 */
using System.Globalization;
using System.Resources;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The texts of the Security Manager (src/Properties/SqlSecurityManagerRes.resx).
	/// </summary>
	internal static class SqlSecurityManagerRes
	{
		/// <summary>
		/// Stays null until ResourceManager is first read.
		/// </summary>
		private static ResourceManager resourceManager;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceManager == null)
				{
					// The base name ties this class to the embedded resources by namespace and
					// file name, so both must change together.
					resourceManager = new ResourceManager("Devart.SytaTor.SqlServer.SqlSecurityManagerRes", typeof(SqlSecurityManagerRes).Assembly);
				}
				return resourceManager;
			}
		}

		/// <summary>
		/// Null means each lookup uses the current UI culture of the calling thread.
		/// </summary>
		internal static CultureInfo Culture { get; set; }

		/// <summary>
		/// The tpObject text exists under separate AppRole, Role and User keys, each read on its
		/// own, so the three editors can show different titles.
		/// </summary>
		internal static string SqlAppRoleSecurityEditorControl_tpObject_Text
		{
			get { return ResourceManager.GetString("SqlAppRoleSecurityEditorControl_tpObject_Text", Culture); }
		}

		internal static string SqlAppRoleSecurityEditorControl_tpOwnedSchemas_Text
		{
			get { return ResourceManager.GetString("SqlAppRoleSecurityEditorControl_tpOwnedSchemas_Text", Culture); }
		}

		/// <summary>
		/// The login collection viewer's column captions each have their own key, so a missing
		/// entry leaves only that caption null.
		/// </summary>
		internal static string SqlLoginCollectionViewer_colCreated_Caption
		{
			get { return ResourceManager.GetString("SqlLoginCollectionViewer_colCreated_Caption", Culture); }
		}

		internal static string SqlLoginCollectionViewer_colCredentialName_Caption
		{
			get { return ResourceManager.GetString("SqlLoginCollectionViewer_colCredentialName_Caption", Culture); }
		}

		internal static string SqlLoginCollectionViewer_colDefaultDatabaseName_Caption
		{
			get { return ResourceManager.GetString("SqlLoginCollectionViewer_colDefaultDatabaseName_Caption", Culture); }
		}

		internal static string SqlLoginCollectionViewer_colDefaultLanguageName_Caption
		{
			get { return ResourceManager.GetString("SqlLoginCollectionViewer_colDefaultLanguageName_Caption", Culture); }
		}

		internal static string SqlLoginCollectionViewer_colDisabled_Caption
		{
			get { return ResourceManager.GetString("SqlLoginCollectionViewer_colDisabled_Caption", Culture); }
		}

		internal static string SqlLoginCollectionViewer_colExpirationChecked_Caption
		{
			get { return ResourceManager.GetString("SqlLoginCollectionViewer_colExpirationChecked_Caption", Culture); }
		}

		internal static string SqlLoginCollectionViewer_colPassword_Caption
		{
			get { return ResourceManager.GetString("SqlLoginCollectionViewer_colPassword_Caption", Culture); }
		}

		internal static string SqlLoginCollectionViewer_colPolicyChecked_Caption
		{
			get { return ResourceManager.GetString("SqlLoginCollectionViewer_colPolicyChecked_Caption", Culture); }
		}

		internal static string SqlLoginCollectionViewer_colSid_Caption
		{
			get { return ResourceManager.GetString("SqlLoginCollectionViewer_colSid_Caption", Culture); }
		}

		internal static string SqlLoginCollectionViewer_colType_Caption
		{
			get { return ResourceManager.GetString("SqlLoginCollectionViewer_colType_Caption", Culture); }
		}

		/// <summary>
		/// The login editor reads these three texts as the titles of the server permissions, server
		/// roles and user mapping pages it adds.
		/// </summary>
		internal static string SqlLoginSecurityEditorControl_tpServerPermissions_Text
		{
			get { return ResourceManager.GetString("SqlLoginSecurityEditorControl_tpServerPermissions_Text", Culture); }
		}

		internal static string SqlLoginSecurityEditorControl_tpServerRolesMapping_Text
		{
			get { return ResourceManager.GetString("SqlLoginSecurityEditorControl_tpServerRolesMapping_Text", Culture); }
		}

		internal static string SqlLoginSecurityEditorControl_tpUserMapping_Text
		{
			get { return ResourceManager.GetString("SqlLoginSecurityEditorControl_tpUserMapping_Text", Culture); }
		}

		internal static string SqlRoleCollectionViewer_colDefaultSchema_Caption
		{
			get { return ResourceManager.GetString("SqlRoleCollectionViewer_colDefaultSchema_Caption", Culture); }
		}

		internal static string SqlRoleCollectionViewer_colIsSystem_Caption
		{
			get { return ResourceManager.GetString("SqlRoleCollectionViewer_colIsSystem_Caption", Culture); }
		}

		/// <summary>
		/// The role editor reads this as the title of its object privileges page; the owned schemas
		/// and role members texts below title its other added pages.
		/// </summary>
		internal static string SqlRoleSecurityEditorControl_tpObject_Text
		{
			get { return ResourceManager.GetString("SqlRoleSecurityEditorControl_tpObject_Text", Culture); }
		}

		internal static string SqlRoleSecurityEditorControl_tpOwnedSchemas_Text
		{
			get { return ResourceManager.GetString("SqlRoleSecurityEditorControl_tpOwnedSchemas_Text", Culture); }
		}

		internal static string SqlRoleSecurityEditorControl_tpRoleMembers_Text
		{
			get { return ResourceManager.GetString("SqlRoleSecurityEditorControl_tpRoleMembers_Text", Culture); }
		}

		/// <summary>
		/// Caption and hint are separate keys, so each can be missing or translated on its own.
		/// </summary>
		internal static string SqlSecurityManager_btShowAllObjects_Caption
		{
			get { return ResourceManager.GetString("SqlSecurityManager_btShowAllObjects_Caption", Culture); }
		}

		internal static string SqlSecurityManager_btShowAllObjects_Hint
		{
			get { return ResourceManager.GetString("SqlSecurityManager_btShowAllObjects_Hint", Culture); }
		}

		/// <summary>
		/// User collection viewer captions; the default schema caption here and the role viewer's
		/// are separate entries.
		/// </summary>
		internal static string SqlUserCollectionViewer_colAsmKeyName_Caption
		{
			get { return ResourceManager.GetString("SqlUserCollectionViewer_colAsmKeyName_Caption", Culture); }
		}

		internal static string SqlUserCollectionViewer_colCertificateName_Caption
		{
			get { return ResourceManager.GetString("SqlUserCollectionViewer_colCertificateName_Caption", Culture); }
		}

		internal static string SqlUserCollectionViewer_colDefaultLanguage_Caption
		{
			get { return ResourceManager.GetString("SqlUserCollectionViewer_colDefaultLanguage_Caption", Culture); }
		}

		internal static string SqlUserCollectionViewer_colDefaultSchema_Caption
		{
			get { return ResourceManager.GetString("SqlUserCollectionViewer_colDefaultSchema_Caption", Culture); }
		}

		internal static string SqlUserCollectionViewer_colLoginName_Caption
		{
			get { return ResourceManager.GetString("SqlUserCollectionViewer_colLoginName_Caption", Culture); }
		}

		internal static string SqlUserSecurityEditorControl_tpObject_Text
		{
			get { return ResourceManager.GetString("SqlUserSecurityEditorControl_tpObject_Text", Culture); }
		}

		internal static string SqlUserSecurityEditorControl_tpOwnedSchemas_Text
		{
			get { return ResourceManager.GetString("SqlUserSecurityEditorControl_tpOwnedSchemas_Text", Culture); }
		}

		/// <summary>
		/// tpRole exists only under the user prefix; the role editor's pages use the
		/// SqlRoleSecurityEditorControl keys above.
		/// </summary>
		internal static string SqlUserSecurityEditorControl_tpRole_Text
		{
			get { return ResourceManager.GetString("SqlUserSecurityEditorControl_tpRole_Text", Culture); }
		}
	}
}
