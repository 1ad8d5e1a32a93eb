/*
 * Array converter and element descriptor that PlanDescriptor.GetConverter hands out for
 * describable arrays. Both GetProperties and string conversion build one ArrayElementDescriptor
 * per element. FillInDescriptors then renames them: a lone element takes its type name, and an
 * element whose own filtered descriptors reduce to one property shows that property's value.
 * ArrayElementDescriptor holds a captured value and ignores the component it is asked about.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using Devart.SytaTor.SqlServer.Profiler;

namespace s84U
{
	internal class ArrayConverter : System.ComponentModel.ArrayConverter
	{
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				Array array = value as Array;
				if (array != null)
				{
					// The string form puts a semicolon after each element's value, so elements a
					// and b give "a;b;"; the 50 characters per entry only presize the buffer.
					Attribute[] attributes = new Attribute[] { new BrowsableAttribute(true) };
					List<PropertyDescriptor> descriptors = GetDescriptors(array, attributes);
					var description = new StringBuilder(descriptors.Count * 50);

					foreach (var descriptor in descriptors)
					{
						description.Append(descriptor.GetValue(null).ToString())
							.Append(";");
					}
					return description.ToString();
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			if (value == null)
				throw new ArgumentNullException("value");

			Array array = (Array)value;
			// Null and zero-length arrays throw instead of yielding an empty collection.
			if (array.Length == 0)
				throw new InvalidOperationException();

			List<PropertyDescriptor> descriptors = GetDescriptors(array, attributes);
			return new PropertyDescriptorCollection(descriptors.ToArray(), true);
		}

		private static List<PropertyDescriptor> GetDescriptors(Array array, Attribute[] attributes)
		{
			// get descriptors of the array elements.
			var descriptors = new List<PropertyDescriptor>();
			for (int index = 0; index < array.Length; index++)
			{
				// Elements are first named by position: "[0]", "[1]", and so on.
				descriptors.Add(new ArrayElementDescriptor(array.GetValue(index), String.Format("[{0}]", index.ToString()), attributes));
			}

			FillInDescriptors(descriptors, array, attributes);
			return descriptors;
		}

		private static void FillInDescriptors(List<PropertyDescriptor> descriptors, object component, Attribute[] attributes)
		{
			// A one-element array names its single entry after the element's type instead of
			// "[0]".
			if (descriptors.Count == 1)
			{
				PropertyDescriptor descriptor = descriptors[0];
				// set new descriptor of an array element to the type descriptor.
				descriptors[0] = new ArrayElementDescriptor(descriptor.GetValue(component), descriptor.PropertyType.Name, attributes);
			}

			var array = (Array)component;

			// set new descriptors of array elements to the compound descriptors of elemnts.
			for (int index = 0; index < descriptors.Count; index++)
			{
				object value = array.GetValue(index);
				// When an element's own filtered descriptors reduce to one property, the entry
				// shows that property's value under "<property> [index]"; for example, property
				// Foo at index 2 becomes "Foo [2]".
				var elementDescriptors = PlanDescriptor.GetPropertyDescriptors(value, attributes);
				if (elementDescriptors.Count == 1)
				{
					PropertyDescriptor elementDescriptor = elementDescriptors[0];
					descriptors[index] = new ArrayElementDescriptor(elementDescriptor.GetValue(value), String.Format("{0} [{1}]", elementDescriptor.Name, index), attributes);
				}
			}
		}
	}

	internal class ArrayElementDescriptor : PlanPropertyDescriptorBase
	{
		private object _value;

		public ArrayElementDescriptor(object value, string name, Attribute[] attributes)
			: base(name, attributes)
		{
			_value = value;
		}

		/// <summary>
		/// Builds the array type name "&lt;element type&gt;[], &lt;assembly&gt;" and resolves it in
		/// the reflection-only context, throwing if it cannot be found.
		/// </summary>
		public override Type ComponentType
		{
			get { return Type.ReflectionOnlyGetType(String.Format("{0}[], {1}", _value.GetType(), _value.GetType().Assembly), true, false); }
		}

		public override Type PropertyType
		{
			get { return _value.GetType(); }
		}

		/// <summary>
		/// The component argument is ignored; the captured value goes through the base
		/// GetElementValue.
		/// </summary>
		public override object GetValue(object component)
		{
			return GetElementValue(_value);
		}
	}
}
