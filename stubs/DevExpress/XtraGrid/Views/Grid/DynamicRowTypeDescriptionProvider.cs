// Part of the DevExpress grid replacement (DevExpress, which cannot be had here): the grid shows
// rows of a dynamic type (ExpandoObject) with one column per member, as DevExpress does; this
// provider gives each row its members as properties, so cells read and write them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.XtraGrid.Views.Grid
{
	internal class DynamicRowTypeDescriptionProvider : TypeDescriptionProvider
	{
		private static bool added;

		/// <summary>
		/// Adds the provider for ExpandoObject once.
		/// </summary>
		internal static void Add()
		{
			if (!added)
			{
				added = true;
				TypeDescriptor.AddProvider(new DynamicRowTypeDescriptionProvider(), typeof(System.Dynamic.ExpandoObject));
			}
		}

		private DynamicRowTypeDescriptionProvider()
			: base(TypeDescriptor.GetProvider(typeof(System.Dynamic.ExpandoObject)))
		{
		}

		public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
		{
			IDictionary<string, object> row = instance as IDictionary<string, object>;
			return row != null ? new RowDescriptor(row) : base.GetTypeDescriptor(objectType, instance);
		}

		private class RowDescriptor : CustomTypeDescriptor
		{
			private readonly IDictionary<string, object> row;

			public RowDescriptor(IDictionary<string, object> row)
			{
				this.row = row;
			}

			public override PropertyDescriptorCollection GetProperties()
			{
				return new PropertyDescriptorCollection(row.Keys.Select(key => (PropertyDescriptor)new MemberDescriptor(key, row[key] != null ? row[key].GetType() : typeof(object))).ToArray());
			}

			public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
			{
				return GetProperties();
			}
		}

		private class MemberDescriptor : PropertyDescriptor
		{
			private readonly Type type;

			public MemberDescriptor(string name, Type type)
				: base(name, null)
			{
				this.type = type;
			}

			public override Type ComponentType
			{
				get { return typeof(System.Dynamic.ExpandoObject); }
			}

			public override bool IsReadOnly
			{
				get { return false; }
			}

			public override Type PropertyType
			{
				get { return type; }
			}

			public override object GetValue(object component)
			{
				object value;
				return ((IDictionary<string, object>)component).TryGetValue(Name, out value) ? value : null;
			}

			public override void SetValue(object component, object value)
			{
				((IDictionary<string, object>)component)[Name] = value;
			}

			public override bool CanResetValue(object component)
			{
				return false;
			}

			public override void ResetValue(object component)
			{
			}

			public override bool ShouldSerializeValue(object component)
			{
				return false;
			}
		}
	}
}
