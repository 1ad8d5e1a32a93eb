/*
 * Plugs execution-plan objects into the System.ComponentModel type-description system so that
 * property grids show a filtered, flattened view of them. The provider registers itself for every
 * describable type in the models assembly. Each TypeDescriptor query then wraps the default
 * descriptor in a PlanDescriptor. PlanDescriptor unwraps a non-plan object to the plan object it
 * holds and builds property descriptors by reflection. It drops unset, empty and excluded values,
 * and folds Item/Items children and one-element arrays into their parent. CanDescribe is the
 * shared test used by registration, unwrapping, converter choice and emptiness checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using s84U;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// Represents the description provider of the execution plan describing.
	/// </summary>
	public sealed class PlanDescriptionProvider: TypeDescriptionProvider
	{
		/// <summary>
		/// Backing field of the singleton, assigned once in the static constructor.
		/// </summary>
		private static PlanDescriptionProvider _instance;

		/// <summary>
		/// Initializes the PlanDescriptionProvider instance class.
		/// </summary>
		static PlanDescriptionProvider()
		{
			// Instance must be set before the loop, because RegisterComponent passes Instance to
			// TypeDescriptor.AddProvider and would otherwise register null.
			Instance = new PlanDescriptionProvider();

			// Scans the assembly holding the plan model classes; only types passing CanDescribe
			// get this provider, and other types keep their default descriptors.
			Assembly assembly = typeof(Devart.SytaTor.SqlServer.Profiler.Models.ShowPlanXML).Assembly;
			foreach (Type type in assembly.GetTypes())
			{
				if (PlanDescriptor.CanDescribe(type))
					RegisterComponent(type);
			}
		}

		/// <summary>
		/// The parent is the default provider for object, so base.GetTypeDescriptor yields the
		/// ordinary reflection descriptor that PlanDescriptor then wraps.
		/// </summary>
		private PlanDescriptionProvider()
			: base(TypeDescriptor.GetProvider(typeof(object)))
		{
		}

		/// <summary>
		/// Gets the instance of the PlanDescriptionProvider class. It is a singleton.
		/// </summary>
		public static PlanDescriptionProvider Instance
		{
			get { return _instance; }
			private set { _instance = value; }
		}

		/// <summary>
		/// Gets the type descriptor of the execution plan.
		/// </summary>
		public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
		{
			// Every request, for any registered type, gets a fresh PlanDescriptor around the
			// default descriptor and the instance being described.
			return new PlanDescriptor(base.GetTypeDescriptor(objectType, instance), instance);
		}

		/// <summary>
		/// Adds the execution plan provider description for the specified component.
		/// </summary>
		public static void RegisterComponent<T>()
		{
			TypeDescriptor.AddProvider(Instance, typeof(T));
		}

		/// <summary>
		/// Adds the execution plan provider description for the specified component.
		/// </summary>
		public static void RegisterComponent(Type type)
		{
			TypeDescriptor.AddProvider(Instance, type);
		}
	}

	/// <summary>
	/// Represents an execution plan descriptor.
	/// </summary>
	public sealed class PlanDescriptor : CustomTypeDescriptor
	{
		/// <summary>
		/// The plan object actually described; the constructor leaves it null when given null.
		/// </summary>
		private object _component;

		/// <summary>
		/// Initializes the PlanDescriptor instance class.
		/// </summary>
		public PlanDescriptor(ICustomTypeDescriptor parent, object component)
			: base(parent)
		{
			if (component == null)
			{
				return;
			}
			
			// Plan objects are kept as they are; any other object is treated as a wrapper and
			// searched for a non-null describable field, and if none is found the constructor
			// throws.
			if (CanDescribe(component.GetType()))
			{
				_component = component;
			}
			else
			{
				_component = GetDescribedComponent(component);
				if (_component == null)
					throw new InvalidOperationException(String.Format("Could not found a described component of execution plan in '{0}'.", component.GetType().FullName));
			}
		}
		
		/// <summary>
		/// Returns a value indicating whether this type can be described, or not.
		/// </summary>
		public static bool CanDescribe(Type type)
		{
			if (type == null)
				throw new ArgumentNullException("type");

			// The type object counts as describable, so arrays of object and fields or properties
			// typed object pass this test too.
			if (type == typeof(object))
				return true;

			// Arrays are judged by their element type, recursively, so T[][] passes exactly when T
			// does.
			if (type.IsArray)
				return CanDescribe(type.GetElementType());

			// Any other type needs exactly one GeneratedCode attribute with tool xsd and exactly
			// one XmlType attribute whose namespace is the SQL Server showplan schema namespace;
			// both lookups ignore attributes declared on base types.
			object[] attributes = type.GetCustomAttributes(typeof(System.CodeDom.Compiler.GeneratedCodeAttribute), false);
			if (attributes.Length == 1)
			{
				var attribute = (System.CodeDom.Compiler.GeneratedCodeAttribute)attributes[0];
				if (attribute.Tool == "xsd")
				{
					attributes = type.GetCustomAttributes(typeof(XmlTypeAttribute), false);
					if (attributes.Length == 1 && ((XmlTypeAttribute)attributes[0]).Namespace == "http://schemas.microsoft.com/sqlserver/2004/07/showplan")
					{
						return true;
					}
				}
			}

			return false;
		}

		/// <summary>
		/// Gets the name of described execution plan component.
		/// If the component represents of the previously specified statement, its statement type is returned.
		/// If the component is the a row operation, its name will be returned.
		/// </summary>
		public override string GetComponentName()
		{
			// The raw node name from GetPlanNodeName is passed through
			// PlanPropertyDescriptorBase.GetProfilerName before it is returned.
			return PlanPropertyDescriptorBase.GetProfilerName(GetPlanNodeName(), false);
		}

		/// <summary>
		/// Gets empty string because no class name is provided by execution plan XML schema.
		/// </summary>
		public override string GetClassName()
		{
			return String.Empty;
		}

		/// <summary>
		/// Gets the description of the properties of described execution plan component.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			// The order of these steps matters. Filtered reflection descriptors come first, then
			// Item and Items are replaced by their children, then one-element arrays collapse to
			// their element, and last a lone array with a single child collapses too. The returned
			// collection is read-only.
			List<PropertyDescriptor> descriptors = GetPropertyDescriptors(_component, attributes);

			FillInChildren(descriptors, _component, "Item");
			FillInChildren(descriptors, _component, "Items");
			RemoveMultipleArrayDescriptor(descriptors, _component);
			SetUpPluralDescriptor(descriptors, _component);

			return new PropertyDescriptorCollection(descriptors.ToArray(), true);
		}

		/// <summary>
		/// Returns the TypeConverter instance for the specified type.
		/// </summary>
		public static TypeConverter GetConverter(Type type)
		{
			if (type == null)
				throw new ArgumentNullException("type");

			// Branch order decides the converter. Describable arrays get the array converter,
			// other describable non-enum types (object included) get DescribedClassConverter, then
			// come double, then long, ulong and int; enums and everything else fall to the
			// default.
			if (type.IsArray && CanDescribe(type))
				return new s84U.ArrayConverter();
			else if (type.IsEnum == false && CanDescribe(type))
				return new DescribedClassConverter();
			else if (type == typeof(double))
				return new PlanDoubleConverter();
			else if (type == typeof(long) || type == typeof(ulong) || type == typeof(int))
				return new PlanIntegerConverter();

			return TypeDescriptor.GetConverter(type);
		}

		/// <summary>
		/// Gets the described component from the specified component.
		/// </summary>
		public static object GetDescribedComponent(object component)
		{
			if (component == null)
				throw new ArgumentNullException("component");

			// Walks from the runtime type up through its base types, because GetFields with
			// NonPublic does not return private fields declared on base classes; the first
			// non-null describable field found wins.
			var type = component.GetType();
			do
			{
				var field = GetComponentdField(type, component);
				if (field != null)
				{
					return field.GetValue(component);
				}

				type = type.BaseType;
			}
			while (type != null);

			return null;
		}

		/// <summary>
		/// Creates the list of property descriptors based on the specified component
		/// </summary>
		public static List<PropertyDescriptor> GetPropertyDescriptors(object component, Attribute[] attributes)
		{
			var descriptors = new List<PropertyDescriptor>();

			Type type = component.GetType();
			// These are class-level markers: DescribedTypeProperty entries can hide or keep named
			// properties, and DescribedTypeAttribute entries add attributes to named properties.
			IEnumerable<DescribedTypePropertyAttribute> describedTypeProperties = type.GetCustomAttributes<DescribedTypePropertyAttribute>();
			IEnumerable<DescribedTypeAttributeAttribute> describedTypeAttributes = type.GetCustomAttributes<DescribedTypeAttributeAttribute>();

			// Only public instance properties are considered; a property is skipped when
			// IsIgnorable says so or when IsSerializable returns false for it.
			foreach (PropertyInfo property in type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty))
			{
				if (IsIgnorable(property))
					continue;

				if (!IsSerializable(property, describedTypeProperties))
					continue;

				descriptors.Add(new PlanPropertyDescriptor(component, property.Name,
					MergeWithTypeAttributes(property, attributes, describedTypeAttributes)));
			}
			// Specified flags are resolved first, then properties with no value or empty content,
			// then excluded types; RemoveEmptyDescriptors recurses into GetPropertyDescriptors for
			// nested plan objects.
			RemoveSpecifiedDescriptors(descriptors, component);
			RemoveEmptyDescriptors(descriptors, component);
			RemoveExcludedDescriptors(descriptors, component);
			
			return descriptors;
		}

		/// <summary>
		/// Appends every DescribedTypeAttribute marker whose PropertyName matches the property
		/// (ordinal, case-sensitive) after the caller's attributes. For example, one caller
		/// attribute plus two matching markers gives an array of three. With no match, the caller's
		/// array is returned unchanged, even when it is null.
		/// </summary>
		private static Attribute[] MergeWithTypeAttributes(PropertyInfo property, Attribute[] attributes, IEnumerable<DescribedTypeAttributeAttribute> describedTypeAttributes)
		{
			if (describedTypeAttributes.Any())
			{
				var propertyAttributes = describedTypeAttributes.Where(it => String.Equals(it.PropertyName, property.Name, StringComparison.Ordinal));
				if (propertyAttributes.Any())
				{
					if (attributes == null)
						return propertyAttributes.ToArray();

					return attributes.Concat(propertyAttributes)
						.ToArray();
				}
			}

			return attributes;
		}

		/// <summary>
		/// Handles the xsd XxxSpecified pattern: each bool property ending in Specified is removed,
		/// and when its value is false the paired property named without the suffix is removed as
		/// well.
		/// </summary>
		private static void RemoveSpecifiedDescriptors(List<PropertyDescriptor> descriptors, object component)
		{
			for (int index = 0; index < descriptors.Count; index++)
			{
				var descriptor = descriptors[index];
				if (descriptor.Name.EndsWith("Specified", StringComparison.Ordinal) && descriptor.PropertyType == typeof(bool))
				{
					if (!(bool)descriptor.GetValue(component))
					{
						// remove the descriptor of the value that was not specified.
						string name = descriptor.Name.Substring(0, descriptor.Name.Length - "Specified".Length);
						for (int valueIndex = 0; valueIndex < descriptors.Count; valueIndex++)
						{
							if (String.Equals(descriptors[valueIndex].Name, name, StringComparison.Ordinal))
							{
								descriptors.RemoveAt(valueIndex);
								// When the removed value sat before the flag, the flag shifts down
								// one slot, and the decrement keeps RemoveAt(index--) aimed at it.
								// Example: value at 2 and flag at 5 gives flag at 4 and index 4;
								// slot 4 is removed and the loop resumes at 4.
								if (valueIndex < index)
									index--;
								break;
							}
						}
					}

					descriptors.RemoveAt(index--);
				}
			}
		}

		/// <summary>
		/// Drops descriptors whose declared type is excluded, and array descriptors whose tallied
		/// count of no-value and excluded-type elements reaches the array length. Example: a
		/// three-element array of excluded-type elements that all have values tallies 3 and is
		/// removed.
		/// </summary>
		private static void RemoveExcludedDescriptors(List<PropertyDescriptor> descriptors, object component)
		{
			for (int index = 0; index < descriptors.Count; index++)
			{
				if (ExcludedPlanTypes.IsExcluded(descriptors[index].PropertyType))
				{
					descriptors.RemoveAt(index--);
				}
				else if (descriptors[index].PropertyType.IsArray)
				{
					var arrayValue = (Array)descriptors[index].GetValue(component);
					if (arrayValue != null)
					{
						int excludedCount = 0;
						for (int elementIndex = 0; elementIndex < arrayValue.Length; elementIndex++)
						{
							object value = arrayValue.GetValue(elementIndex);
							if (!PlanPropertyDescriptorBase.HasValue(value))
								excludedCount++;
							if (ExcludedPlanTypes.IsExcluded(value.GetType()))
								excludedCount++;
						}

						if (excludedCount == arrayValue.Length)
							descriptors.RemoveAt(index--);
					}
				}
			}
		}

		/// <summary>
		/// Removes descriptors whose value fails HasValue, zero-length arrays, and non-enum plan
		/// objects that would themselves show no properties; that last check builds the child's
		/// descriptors with null attributes just to count them.
		/// </summary>
		private static void RemoveEmptyDescriptors(List<PropertyDescriptor> descriptors, object component)
		{
			if (component == null)
				throw new ArgumentNullException("component");

			for (int index = 0; index < descriptors.Count; index++)
			{
				var descriptor = descriptors[index];

				object value = descriptor.GetValue(component);
				if (!PlanPropertyDescriptorBase.HasValue(value))
				{
					descriptors.RemoveAt(index--);
				}
				else
				{
					// remove empty descriptor of arrays.
					if (value.GetType().IsArray)
					{
						if (((Array)value).Length == 0)
							descriptors.RemoveAt(index--);

					}
					// remove descriptors of simple types that doesn't have the children.
					else if (!value.GetType().IsEnum && PlanDescriptor.CanDescribe(value.GetType()) && GetPropertyDescriptors(value, null).Count == 0)
					{
						descriptors.RemoveAt(index--);
					}
				}
			}
		}

		/// <summary>
		/// Searches only the non-public instance fields this type exposes and returns the first
		/// whose type passes CanDescribe and whose value on the component is not null.
		/// </summary>
		private static FieldInfo GetComponentdField(Type type, object component)
		{
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
			{
				if (PlanDescriptor.CanDescribe(field.FieldType) && field.GetValue(component) != null)
					return field;
			}

			return null;
		}

		/// <summary>
		/// Each non-null array of exactly one element is replaced at the same position by an
		/// ArrayElementDescriptor that keeps the array's name, so the element shows directly rather
		/// than one level down.
		/// </summary>
		private static void RemoveMultipleArrayDescriptor(List<PropertyDescriptor> descriptors, object component)
		{
			for (int descriptorIndex = 0; descriptorIndex < descriptors.Count; descriptorIndex++)
			{
				if (descriptors[descriptorIndex].PropertyType.IsArray)
				{
					PropertyDescriptor arrayDescriptor = descriptors[descriptorIndex];
					var arrayValue = (Array)arrayDescriptor.GetValue(component);

					if (arrayValue != null && arrayValue.Length == 1)
					{
						// if array contains only one element, raplace the parent array descriptor with the element's descriptor.
						descriptors.RemoveAt(descriptorIndex);
						object value = arrayValue.GetValue(0);
						descriptors.Insert(descriptorIndex, new ArrayElementDescriptor(value, arrayDescriptor.Name, null));
					}
				}
			}
		}

		/// <summary>
		/// The first DescribedTypeProperty marker naming the property decides. IsSerializable
		/// defaults to false, so a marker without IsSerializable = true hides the property;
		/// properties with no marker are kept.
		/// </summary>
		private static bool IsSerializable(PropertyInfo property, IEnumerable<DescribedTypePropertyAttribute> describedTypeProperties)
		{
			foreach (var describedTypeProperty in describedTypeProperties)
			{
				if (String.Equals(describedTypeProperty.PropertyName, property.Name, StringComparison.Ordinal))
					return describedTypeProperty.IsSerializable;
			}

			return true;
		}

		/// <summary>
		/// Specified flags are never ignored here, because RemoveSpecifiedDescriptors reads them
		/// later. Any other property is ignored when it carries Browsable(false), or when it has
		/// XmlIgnore and no Browsable(true); Browsable(true) keeps it even with XmlIgnore.
		/// </summary>
		private static bool IsIgnorable(PropertyInfo property)
		{
			if (property.Name.EndsWith("Specified", StringComparison.Ordinal))
				return false;

			var attributes = property.GetCustomAttributes(typeof(BrowsableAttribute), false);
			if (attributes.Length != 0)
			{
				var browsable = (BrowsableAttribute)attributes[0];
				if (browsable.Browsable)
					return false;
			}

			bool browsableAttributeFound = attributes.Length == 0 || ((BrowsableAttribute)attributes[0]).Browsable;
			attributes = property.GetCustomAttributes(typeof(XmlIgnoreAttribute), false);
			return attributes.Length == 0 && browsableAttributeFound ? false : true;
		}

		/// <summary>
		/// Replaces each descriptor with the given name by the properties its converter reports for
		/// its value. The search repeats because those children may include another descriptor of
		/// that name, and children are appended at the end rather than at the removed position.
		/// </summary>
		private static void FillInChildren(List<PropertyDescriptor> descriptors, object component, string name)
		{
			if (component == null)
				throw new ArgumentNullException("component");
			if (String.IsNullOrEmpty(name))
				throw new ArgumentException("name");

			PropertyDescriptor itemDescriptor = descriptors.Find(p => p.Name.Equals(name, StringComparison.Ordinal));
			while (itemDescriptor != null)
			{
				descriptors.Remove(itemDescriptor);
				PropertyDescriptorCollection itemDescriptors = itemDescriptor.Converter.GetProperties(itemDescriptor.GetValue(component));
				for (int index = 0; index < itemDescriptors.Count; index++)
				{
					descriptors.Add(itemDescriptors[index]);
				}

				itemDescriptor = descriptors.Find(p => p.Name.Equals(name, StringComparison.Ordinal));
			}
		}

		/// <summary>
		/// Runs last: only when a single array descriptor remains and its converter reports exactly
		/// one child is the list reduced to that child's value under the array's name.
		/// </summary>
		private static void SetUpPluralDescriptor(List<PropertyDescriptor> descriptors, object component)
		{
			if (descriptors.Count == 1 && descriptors[0].PropertyType.IsArray)
			{
				var arrayDescriptor = descriptors[0];
				PropertyDescriptorCollection children = arrayDescriptor.Converter.GetProperties(arrayDescriptor.GetValue(component));

				if (children.Count == 1)
				{
					// If the array has a single child, replace the descriptor of the array with the descriptor of that child.
					descriptors.Clear();
					descriptors.Add(new ArrayElementDescriptor(children[0].GetValue(component), arrayDescriptor.Name, null));
				}
			}
		}

		/// <summary>
		/// Picks a display name by type, in this order: statement type (empty if null), physical
		/// operation, cursor operation type, cursor actual type, a non-empty INamedPlanNode name,
		/// and otherwise the runtime type name.
		/// </summary>
		private string GetPlanNodeName()
		{
			if (_component is Devart.SytaTor.SqlServer.Profiler.Models.BaseStmtInfoType)
			{
				return ((Devart.SytaTor.SqlServer.Profiler.Models.BaseStmtInfoType)_component).StatementType ?? String.Empty;
			}

			if (_component is Models.RelOpType)
			{
				return ((Models.RelOpType)_component).PhysicalOperation;
			}

			if (_component is Models.CursorPlanTypeOperation)
			{
				return ((Models.CursorPlanTypeOperation)_component).OperationType.ToString();
			}
			else if (_component is Models.CursorPlanType)
			{
				return ((Models.CursorPlanType)_component).CursorActualType.ToString();
			}

			if (_component is INamedPlanNode && !String.IsNullOrEmpty(((INamedPlanNode)_component).NodeName))
			{
				return ((INamedPlanNode)_component).NodeName;
			}

			return _component.GetType().Name;
		}
	}
}
