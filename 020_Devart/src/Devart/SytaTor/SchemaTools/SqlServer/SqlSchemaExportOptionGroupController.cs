/*
 * Controls how the SQL Server export options are shown and edited: their enabled state, displayed
 * values and the follow-up changes when one option is set. GetValue reports six database-level
 * options as false when a T group's server is Azure, and IsEnabled locks the same options in that
 * case. SetValue stores the value and then applies cascades, such as foreign keys pulling in
 * primary keys and dropping keys turning on foreign-key disabling. It lists each touched option in
 * optionsToRefresh for redrawing. InsertCommit gets its own dialog editor.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Devart.SytaTor;
using Devart.SytaTor.SqlServer;

using Devart.Shell;
using Devart.Shell.Common.OptionGroup;
using Devart.Shell.Common.Utils;
using Devart.Shell.Controls;

namespace Devart.SytaTor.SchemaTools.SqlServer
{
	internal class SqlSchemaExportOptionGroupController<T> : IOptionGroupController where T : SqlSchemaExportOptionGroup
	{
		virtual public bool IsVisible(object context, IOptionGroup group, string name)
		{
			return true;
		}

		virtual public string GetDescription(object context, IOptionGroup group, string name)
		{
			return null;
		}

		/// <summary>
		/// Only InsertCommit has an editor. The dialog starts from the current InsertCommitAfter
		/// value and rejects zero. OK turns InsertCommit on, stores the entered count and returns
		/// true. Cancel, or any other name, returns false.
		/// </summary>
		public bool Edit(object context, IOptionGroup group, string name, IList<string> optionsToRefresh)
		{
			if (name == "InsertCommit")
			{
				using (var valueEditor = new CustomValueEditor(GetValue(context, group, "InsertCommitAfter"), DbStringsRes.DataOption_InsertCommitAfter))
				{
					valueEditor.AllowZeroValue = false;

					if (valueEditor.ShowDialog(ServiceManager.Windows.DialogOwner) == DialogResult.OK)
					{
						group.SetValue("InsertCommit", true);
						group.SetValue("InsertCommitAfter", valueEditor.Result);

						return true;
					}
				}
			}

			return false;
		}

		public object GetDefaultValue(object context, IOptionGroup group, string name)
		{
			return group.GetDefaultValue(name);
		}

		public string GetDisplayText(object context, IOptionGroup group, string name)
		{
			if (name == "InsertCommit")
			{
				// The display text formats the InsertCommitAfter value into the InsertCommit
				// resource string.
				return string.Format(DbStringsRes.DataOption_InsertCommit, GetValue(context, group, "InsertCommitAfter"));
			}

			return null;
		}

		public string GetName(object context, IOptionGroup group, string name)
		{
			return null;
		}

		public object GetValue(object context, IOptionGroup group, string name) 
		{
			// The lambda is true only when ServerInformation is non-null and its IsSqlAzure
			// property is true. The trailing false is the result used otherwise, so these options
			// are masked only for an Azure server.
			if (((bool?)group.ReturnIfImplements<T, bool>((T sqlGroup) => sqlGroup.ServerInformation != null && (bool)sqlGroup.ServerInformation.GetProperty("IsSqlAzure"), false)) == true)
			{
				switch (name)
				{
					case "ScriptUseDatabase":
					case "ScriptExtendedProperties":
					case "ScriptLogins":
					case "ScriptChangeTracking":
					case "ScriptDataCompression":
					case "ScriptFullTextSearch":
						return false;

					default:
						break;
				}
			}

			return group.GetValue(name);
		}

		public bool HasSpecialEditor(object context, IOptionGroup group, string name)
		{
			if (name == "InsertCommit")
			{
				return true;
			}

			return false;
		}

		public bool IsEnabled(object context, IOptionGroup group, string name)
		{
			switch (name)
			{
				case nameof(SqlSchemaExportOptionGroup.ScriptUseDatabase):
					// Locked on Azure, and also while ScriptCreateDatabase is on, because that
					// setter already forces this option to true.
					return ((bool?)group.ReturnIfImplements<T, bool>((T sqlGroup) => sqlGroup.ServerInformation != null && (bool)sqlGroup.ServerInformation.GetProperty("IsSqlAzure"), false)) != true 
						   && !(bool)GetValue(context, group, nameof(SqlSchemaExportOptionGroup.ScriptCreateDatabase));
				case nameof(SqlSchemaExportOptionGroup.ScriptCreateDatabase):
				case nameof(SqlSchemaExportOptionGroup.ScriptChangeTracking):
				case nameof(SqlSchemaExportOptionGroup.ScriptFullTextSearch):
				case nameof(SqlSchemaExportOptionGroup.ScriptExtendedProperties):
				case nameof(SqlSchemaExportOptionGroup.ScriptLogins):
				case nameof(SqlSchemaExportOptionGroup.ScriptDataCompression):
					return ((bool?)group.ReturnIfImplements<T, bool>((T sqlGroup) => sqlGroup.ServerInformation != null && (bool)sqlGroup.ServerInformation.GetProperty("IsSqlAzure"), false)) != true;
				case nameof(SqlSchemaExportOptionGroup.DisableForeignKeys):
					// Locked while DropKeys is true. SetValue turns DisableForeignKeys on in that
					// case, so it cannot be cleared alongside dropped keys.
					return !(bool)GetValue(context, group, nameof(SqlSchemaExportOptionGroup.DropKeys));
				default:
					return true;
			}
		}

		public bool OnValueChanging(object context, IOptionGroup group, string name, object newValue, IList<string> optionsToRefresh)
		{
			return true;
		}

		public bool SetValue(object context, IOptionGroup group, string name, object value, IList<string> optionsToRefresh)
		{
			// The value is stored first, so the group's own setters, such as ScriptCreateDatabase
			// forcing ScriptUseDatabase, run before the cascades below.
			group.SetValue(name, value);

			if (name == "ScriptForeignKeys" && (bool)value)
			{
				group.SetValue("ScriptPrimaryKeys", true);
				optionsToRefresh.Add("ScriptPrimaryKeys");
			}

			if (name == "DropKeys" && (bool)value)
			{
				group.SetValue("DisableForeignKeys", true);
				optionsToRefresh.Add("DisableForeignKeys");
			}

			// ScriptUseDatabase is redrawn on any change here, because both its value and its
			// enabled state depend on ScriptCreateDatabase.
			if (optionsToRefresh != null && name == "ScriptCreateDatabase")
			{
				optionsToRefresh.Add("ScriptUseDatabase");
			}

			return true;
		}
	}
}
