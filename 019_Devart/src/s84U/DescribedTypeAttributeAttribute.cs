/*
 * Class-level, repeatable, non-inherited marker that PlanDescriptor matches by PropertyName and
 * appends to that property's descriptor attributes; AttributeType is stored but not read there.
 */
using System;

namespace s84U
{
	[AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
	internal sealed class DescribedTypeAttributeAttribute : Attribute
	{
		private readonly string _propertyName;
		private readonly Type _attributeType;

		public DescribedTypeAttributeAttribute(string propertyName, Type attributeType)
		{
			_propertyName = propertyName;
			_attributeType = attributeType;
		}

		public string PropertyName
		{
			get { return _propertyName; }
		}

		public Type AttributeType
		{
			get { return _attributeType; }
		}
	}
}
