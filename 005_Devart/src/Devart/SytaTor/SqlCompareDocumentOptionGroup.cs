/*
 * Gives the schema and data compare document option groups one extra persisted option, the
 * synchronization editor type. GetValue, SetValue and IsOptionSupported answer the name
 * SynchronizationEditorType from the EditorType field and pass every other name to the base group.
 * The two sealed subclasses add only their group name and feature.
 */
using System;
using Devart.SytaTor.Compare;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.OptionGroup;

namespace Devart.SytaTor
{
	internal abstract class SqlCompareDocumentOptionGroup : OptionGroup
	{
		[Persistent, System.ComponentModel.DefaultValue(EditorType.Internal)]
		public EditorType EditorType;

		public override object GetValue(string optionName)
		{
			if (optionName == "SynchronizationEditorType")
			{
				return EditorType;
			}
			return base.GetValue(optionName);
		}

		public override void SetValue(string optionName, object value)
		{
			if (optionName == "SynchronizationEditorType")
			{
				// Unboxing requires value to be an EditorType, so null or any other type throws.
				EditorType = (EditorType)value;
			}
			else
				base.SetValue(optionName, value);
		}

		public override bool IsOptionSupported(string optionName)
		{
			if (optionName == "SynchronizationEditorType")
			{
				return true;
			}
			return base.IsOptionSupported(optionName);
		}

		public override bool Equals(object obj)
		{
			SqlCompareDocumentOptionGroup opts = obj as SqlCompareDocumentOptionGroup;
			if (opts == null)
				return false;
			// Two groups are equal only when the base options and the editor type both match.
			return base.Equals(obj) && EditorType == opts.EditorType;
		}
	}

	[OptionGroup(Name = "SqlServerSchemaCompareDocument", Feature = "SchemaComparerUI")]
	internal sealed class SqlSchemaCompareDocumentOptionGroup : SqlCompareDocumentOptionGroup
	{
	}

	[OptionGroup(Name = "SqlServerDataCompareDocument", Feature = "DataComparerUI")]
	internal sealed class SqlDataCompareDocumentOptionGroup : SqlCompareDocumentOptionGroup
	{
	}
}
