/*
 * Gives the object editor pages typed access to their strings in the SqlObjectEditorsRes resources
 * of this assembly. Each property looks up its key anew through one shared ResourceManager and
 * passes Culture. The result therefore follows whatever culture is set at the moment of the call.
 * It falls back to parent cultures and the neutral resources when a translation is missing.
 */
using System.Globalization;
using System.Resources;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The texts of the Security Manager (src/Properties/SqlObjectEditorsRes.resx).
	/// </summary>
	internal static class SqlObjectEditorsRes
	{
		/// <summary>
		/// Null until ResourceManager is first read; nothing else assigns it.
		/// </summary>
		private static ResourceManager resourceManager;

		/// <summary>
		/// Created lazily without a lock, so two first reads on different threads may each build an
		/// instance. The last one stored is kept, and both give the same strings.
		/// </summary>
		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceManager == null)
				{
					// The base name must equal the namespace-qualified name of the embedded
					// resources. If the two drift apart, lookups throw a missing-resource
					// exception instead of returning text.
					resourceManager = new ResourceManager("Devart.SytaTor.SqlServer.SqlObjectEditorsRes", typeof(SqlObjectEditorsRes).Assembly);
				}
				return resourceManager;
			}
		}

		/// <summary>
		/// Separate from the Culture of the other resource classes, so setting it changes only this
		/// class's strings; null leaves the choice to the current UI culture.
		/// </summary>
		internal static CultureInfo Culture { get; set; }

		/// <summary>
		/// Each key is the property name written out as a string. Renaming only the property keeps
		/// the old key working. Renaming only the key makes the getter return null.
		/// </summary>
		internal static string SqlLoginEditorGeneralPage_chkDisabled_Text
		{
			get { return ResourceManager.GetString("SqlLoginEditorGeneralPage_chkDisabled_Text", Culture); }
		}

		internal static string SqlLoginEditorGeneralPage_chkEnforcePwdExpiration_Text
		{
			get { return ResourceManager.GetString("SqlLoginEditorGeneralPage_chkEnforcePwdExpiration_Text", Culture); }
		}

		internal static string SqlLoginEditorGeneralPage_chkEnforcePwdPolicy_Text
		{
			get { return ResourceManager.GetString("SqlLoginEditorGeneralPage_chkEnforcePwdPolicy_Text", Culture); }
		}

		internal static string SqlLoginEditorGeneralPage_chkMustChange_Text
		{
			get { return ResourceManager.GetString("SqlLoginEditorGeneralPage_chkMustChange_Text", Culture); }
		}

		internal static string SqlLoginEditorGeneralPage_lbAsmKeyName_Text
		{
			get { return ResourceManager.GetString("SqlLoginEditorGeneralPage_lbAsmKeyName_Text", Culture); }
		}

		/// <summary>
		/// Nothing is cached per property; each read asks the ResourceManager again, so a change of
		/// Culture shows on the next read.
		/// </summary>
		internal static string SqlLoginEditorGeneralPage_lbCertName_Text
		{
			get { return ResourceManager.GetString("SqlLoginEditorGeneralPage_lbCertName_Text", Culture); }
		}

		internal static string SqlLoginEditorGeneralPage_lbCredential_Text
		{
			get { return ResourceManager.GetString("SqlLoginEditorGeneralPage_lbCredential_Text", Culture); }
		}

		internal static string SqlLoginEditorGeneralPage_lbDefaultDb_Text
		{
			get { return ResourceManager.GetString("SqlLoginEditorGeneralPage_lbDefaultDb_Text", Culture); }
		}

		internal static string SqlLoginEditorGeneralPage_lbDefaultLang_Text
		{
			get { return ResourceManager.GetString("SqlLoginEditorGeneralPage_lbDefaultLang_Text", Culture); }
		}

		internal static string SqlLoginEditorGeneralPage_lbOldPwd_Text
		{
			get { return ResourceManager.GetString("SqlLoginEditorGeneralPage_lbOldPwd_Text", Culture); }
		}

		internal static string SqlLoginEditorGeneralPage_lbType_Text
		{
			get { return ResourceManager.GetString("SqlLoginEditorGeneralPage_lbType_Text", Culture); }
		}

		/// <summary>
		/// Keys with the SqlLoginEditorUserMappingPage prefix are entries of their own, apart from
		/// the General page keys.
		/// </summary>
		internal static string SqlLoginEditorUserMappingPage_lbRoleMembership_Text
		{
			get { return ResourceManager.GetString("SqlLoginEditorUserMappingPage_lbRoleMembership_Text", Culture); }
		}

		internal static string SqlLoginEditorUserMappingPage_lbUsers_Text
		{
			get { return ResourceManager.GetString("SqlLoginEditorUserMappingPage_lbUsers_Text", Culture); }
		}

		internal static string SqlLoginServerPermissionsPage_colDeny_ColumnName
		{
			get { return ResourceManager.GetString("SqlLoginServerPermissionsPage_colDeny_ColumnName", Culture); }
		}

		/// <summary>
		/// This Deny column text and the server permissions one above are different keys, so they
		/// can be translated independently.
		/// </summary>
		internal static string SqlObjectPrivilegeEditorPage_colDeny_ColumnName
		{
			get { return ResourceManager.GetString("SqlObjectPrivilegeEditorPage_colDeny_ColumnName", Culture); }
		}

		internal static string SqlObjectPrivilegeEditorPage_colGrant_ColumnName
		{
			get { return ResourceManager.GetString("SqlObjectPrivilegeEditorPage_colGrant_ColumnName", Culture); }
		}

		internal static string SqlObjectPrivilegeEditorPage_lbUsers_Text
		{
			get { return ResourceManager.GetString("SqlObjectPrivilegeEditorPage_lbUsers_Text", Culture); }
		}

		internal static string SqlObjectPrivilegeEditorPage_miDenyAll_Caption
		{
			get { return ResourceManager.GetString("SqlObjectPrivilegeEditorPage_miDenyAll_Caption", Culture); }
		}

		/// <summary>
		/// Names, owners and database labels are stored per page, so changing one page's text
		/// leaves the same label on other pages as it was.
		/// </summary>
		internal static string SqlRoleEditorGeneralPage_lbName_Text
		{
			get { return ResourceManager.GetString("SqlRoleEditorGeneralPage_lbName_Text", Culture); }
		}

		internal static string SqlRoleEditorGeneralPage_lbRoleOwner_Text
		{
			get { return ResourceManager.GetString("SqlRoleEditorGeneralPage_lbRoleOwner_Text", Culture); }
		}

		internal static string SqlSchemaEditorGeneralPage_lbDatabase_Text
		{
			get { return ResourceManager.GetString("SqlSchemaEditorGeneralPage_lbDatabase_Text", Culture); }
		}

		internal static string SqlSchemaEditorGeneralPage_lbOwner_Text
		{
			get { return ResourceManager.GetString("SqlSchemaEditorGeneralPage_lbOwner_Text", Culture); }
		}

		/// <summary>
		/// A key absent from the resources in every fallback culture makes its getter return null.
		/// </summary>
		internal static string SqlUserEditorGeneralPage_chkAllowEncrypted_Text
		{
			get { return ResourceManager.GetString("SqlUserEditorGeneralPage_chkAllowEncrypted_Text", Culture); }
		}

		internal static string SqlUserEditorGeneralPage_chkOldPassword_Text
		{
			get { return ResourceManager.GetString("SqlUserEditorGeneralPage_chkOldPassword_Text", Culture); }
		}

		internal static string SqlUserEditorGeneralPage_lbAsymmetricKey_Text
		{
			get { return ResourceManager.GetString("SqlUserEditorGeneralPage_lbAsymmetricKey_Text", Culture); }
		}

		internal static string SqlUserEditorGeneralPage_lbCertificate_Text
		{
			get { return ResourceManager.GetString("SqlUserEditorGeneralPage_lbCertificate_Text", Culture); }
		}

		internal static string SqlUserEditorGeneralPage_lbDatabase_Text
		{
			get { return ResourceManager.GetString("SqlUserEditorGeneralPage_lbDatabase_Text", Culture); }
		}

		internal static string SqlUserEditorGeneralPage_lbDefaultLanguage_Text
		{
			get { return ResourceManager.GetString("SqlUserEditorGeneralPage_lbDefaultLanguage_Text", Culture); }
		}

		internal static string SqlUserEditorGeneralPage_lbDefaultSchema_Text
		{
			get { return ResourceManager.GetString("SqlUserEditorGeneralPage_lbDefaultSchema_Text", Culture); }
		}

		internal static string SqlUserEditorGeneralPage_lbLogin_Text
		{
			get { return ResourceManager.GetString("SqlUserEditorGeneralPage_lbLogin_Text", Culture); }
		}

		internal static string SqlUserEditorGeneralPage_lbOldPassword_Text
		{
			get { return ResourceManager.GetString("SqlUserEditorGeneralPage_lbOldPassword_Text", Culture); }
		}

		/// <summary>
		/// Each text follows the same pattern, so adding one means adding both the resource entry
		/// and a matching property.
		/// </summary>
		internal static string SqlUserEditorGeneralPage_lbType_Text
		{
			get { return ResourceManager.GetString("SqlUserEditorGeneralPage_lbType_Text", Culture); }
		}
	}
}
