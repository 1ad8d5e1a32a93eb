using System;

namespace Devart.SytaTor.SqlServer.Profiler.Models
{
	/// <summary>
	/// Names the converter that shows a property of the operator in the plan's property view.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	internal sealed class PropertyEditorAttribute : Attribute
	{
		public PropertyEditorAttribute(string propertyName, Type editorType)
		{
			PropertyName = propertyName;
			EditorType = editorType;
		}

		public string PropertyName { get; private set; }

		public Type EditorType { get; private set; }
	}
}
