using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

using Devart.Shell;
using Devart.Shell.Common.OptionGroup;
using Devart.SytaTor.Compare;

namespace Devart.SytaTor.SchemaTools
{
	/// <summary>
	/// The options of a schema export (Generate Scripts). An option marked [MappingOption] is also
	/// answered under its mapped name; CreateComparisonOptions gives the comparison options the
	/// export scripts its objects with.
	/// </summary>
	public abstract class SchemaExportOptionGroup : OptionGroup, IOptionGroup
	{
		private readonly IIocContainer container;
		private readonly Dictionary<string, string> mappedNames = new Dictionary<string, string>(StringComparer.Ordinal);

		protected SchemaExportOptionGroup(IIocContainer container)
		{
			this.container = container;
			for (Type type = GetType(); type != null && type != typeof(OptionGroup); type = type.BaseType)
			{
				foreach (MemberInfo member in type.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				{
					MappingOptionAttribute mapping = (MappingOptionAttribute)Attribute.GetCustomAttribute(member, typeof(MappingOptionAttribute));
					if (mapping != null)
					{
						mappedNames[mapping.OptionName] = member.Name;
					}
				}
			}
		}

		/// <summary>
		/// The container the comparison options are made from.
		/// </summary>
		protected IIocContainer Container
		{
			get { return container; }
		}

		[DefaultValue(true)]
		public virtual bool IncludeDMLTriggers { get; set; }

		/// <summary>
		/// New comparison options of the container, at their defaults; derived groups set them from
		/// their own options.
		/// </summary>
		public virtual ISchemaComparisonOptions CreateComparisonOptions()
		{
			ISchemaComparisonOptions options = container.Resolve<ISchemaComparisonOptions>();
			options.SetDefaults();
			return options;
		}

		public virtual object GetValue(string optionName)
		{
			return base.GetValue<object>(MapName(optionName));
		}

		public new virtual bool IsOptionSupported(string optionName)
		{
			return optionName != null && base.IsOptionSupported(MapName(optionName));
		}

		T IOptionGroup.GetValue<T>(string name)
		{
			object value = GetValue(name);
			return value == null ? default(T) : (T)value;
		}

		void IOptionGroup.SetValue(string name, object value)
		{
			SetValue(MapName(name), value);
		}

		bool IOptionGroup.IsOptionSupported(string name)
		{
			return IsOptionSupported(name);
		}

		private string MapName(string optionName)
		{
			string memberName;
			return optionName != null && mappedNames.TryGetValue(optionName, out memberName) ? memberName : optionName;
		}
	}
}
