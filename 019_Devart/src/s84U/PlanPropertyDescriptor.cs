/*
 * Property descriptor for one public property of a plan object, bound at construction to that
 * object and its PropertyInfo. It reports enum properties as strings, names properties after their
 * XML element or attribute name when one applies, and reads values from the bound object whatever
 * component is passed.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;
using Devart.SytaTor.SqlServer.Profiler;

namespace s84U
{
	internal class PlanPropertyDescriptor : PlanPropertyDescriptorBase
	{
		private object _parent;
		private PropertyInfo _propertyInfo;

		public PlanPropertyDescriptor(object parent, string name, Attribute[] attributes)
			: base(name, attributes)
		{
			if (parent == null)
				throw new ArgumentNullException();
			
			_parent = parent;
			// The property is looked up by name on the parent's runtime type, and one that cannot
			// be read throws here at construction.
			_propertyInfo = _parent.GetType().GetProperty(name);

			if (_propertyInfo.CanRead == false)
				throw new InvalidOperationException(String.Format("The property '{0}' can't be read.", name));
		}

		public override Type ComponentType
		{
			get { return _propertyInfo.DeclaringType; }
		}

		public override Type PropertyType
		{
			get
			{
				if (_propertyInfo.PropertyType.IsEnum)
				return typeof(String);

				return _propertyInfo.PropertyType;
			}
		}

		public override string Name
		{
			get
			{
				// For object-typed properties, the name comes from the XmlElement attribute whose
				// Type equals the current value's runtime type, provided it has an ElementName.
				// The first type match ends the search, and the property name is the fallback.
				if (PropertyType == typeof(object))
				{
					object[] elementAttributes = _propertyInfo.GetCustomAttributes(typeof(XmlElementAttribute), false);
					object value = _propertyInfo.GetValue(_parent, null);
					
					if (elementAttributes.Length != 0 && PlanPropertyDescriptorBase.HasValue(value))
					{
						for (int index = 0; index < elementAttributes.Length; index++)
						{
							var attribute = (XmlElementAttribute)elementAttributes[index];
							if (attribute.Type == value.GetType())
							{
								if (!String.IsNullOrEmpty(attribute.ElementName))
									return attribute.ElementName;
								break;
							}
						}
					}

					return base.Name;
				}

				// Other properties use a non-empty XmlAttribute AttributeName, and otherwise the
				// property name.
				var xmlAttributeAttribute = (XmlAttributeAttribute)Attribute.GetCustomAttribute(_propertyInfo, typeof(XmlAttributeAttribute));
				if (xmlAttributeAttribute != null && !String.IsNullOrEmpty(xmlAttributeAttribute.AttributeName))
					return xmlAttributeAttribute.AttributeName;

				return base.Name;
			}
		}

		public override object GetValue(object component)
		{
			if (component == null)
				throw new ArgumentNullException();

			// The component is only checked for null; the value is always read from _parent.
			return _propertyInfo.GetValue(_parent, null);
		}

		public override string ToString()
		{
			return this.Name;
		}
	}
}
