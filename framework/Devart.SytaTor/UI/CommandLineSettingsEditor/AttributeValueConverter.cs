using System;
using System.Linq.Expressions;
using System.Reflection;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor
{
	/// <summary>
	/// The value of an attribute kept in a string property of the parameters, named by an
	/// expression (p =&gt; p.DatabaseName).
	/// </summary>
	public class AttributeValueConverter<T> : IAttributeValueConverter where T : BaseCommandLineParameters
	{
		private readonly PropertyInfo property;

		public AttributeValueConverter(Expression<Func<T, string>> property)
		{
			MemberExpression member = property.Body as MemberExpression;
			this.property = member != null ? member.Member as PropertyInfo : null;
			if (this.property == null)
			{
				throw new ArgumentException("The expression must name a property of the parameters.", "property");
			}
		}

		public object GetValueFromModel(CmdEditorBuilderModel model)
		{
			return property.GetValue((T)model.Parameters, null);
		}

		public void SetValueToModel(CmdEditorBuilderModel model, object value)
		{
			property.SetValue((T)model.Parameters, value == null ? null : Convert.ToString(value), null);
		}
	}
}
