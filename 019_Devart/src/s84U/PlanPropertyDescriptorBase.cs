using System;
using System.ComponentModel;
using Devart.SytaTor.SqlServer.Profiler;

namespace s84U
{
	/// <summary>
	/// The base of the descriptors of the execution plan's properties: read-only, converted with
	/// the plan's converters (PlanDescriptor.GetConverter).
	/// </summary>
	internal abstract class PlanPropertyDescriptorBase : PropertyDescriptor
	{
		protected PlanPropertyDescriptorBase(string name, Attribute[] attributes)
			: base(name, attributes)
		{
		}

		public override TypeConverter Converter
		{
			get { return PlanDescriptor.GetConverter(PropertyType); }
		}

		public override bool IsReadOnly
		{
			get { return true; }
		}

		public override bool CanResetValue(object component)
		{
			return false;
		}

		public override void ResetValue(object component)
		{
		}

		public override void SetValue(object component, object value)
		{
			throw new NotSupportedException("The properties of an execution plan are read-only.");
		}

		public override bool ShouldSerializeValue(object component)
		{
			return false;
		}

		/// <summary>
		/// Returns a value indicating whether the value is given (not null, not an empty text).
		/// </summary>
		public static bool HasValue(object value)
		{
			if (value == null)
				return false;

			string text = value as string;
			return text == null || text.Length != 0;
		}

		/// <summary>
		/// The name the profiler shows for a plan node's name (a statement type, an operation).
		/// </summary>
		public static string GetProfilerName(string name, bool shortName)
		{
			return OperationNameUtils.GetProfilerOperationName(name, shortName);
		}

		/// <summary>
		/// The value an element descriptor gives for the value it holds.
		/// </summary>
		protected static object GetElementValue(object value)
		{
			return value;
		}
	}
}
