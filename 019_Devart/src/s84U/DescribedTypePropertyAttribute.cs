/*
 * Class-level, repeatable marker that PlanDescriptor matches by property name; IsSerializable
 * defaults to false, so a marker hides its property unless it sets IsSerializable to true.
 */
using System;

namespace s84U
{
	[AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = true)]
	internal sealed class DescribedTypePropertyAttribute : Attribute
	{
		private string _propertyName;
		private bool _isSerializable;

		public DescribedTypePropertyAttribute(string propertyName)
		{
			PropertyName = propertyName;
		}

		public string PropertyName
		{
			get { return _propertyName; }
			private set { _propertyName = value; }
		}

		public bool IsSerializable
		{
			get { return _isSerializable; }
			set { _isSerializable = value; }
		}
	}
}
