using System.Reflection;
using System.Windows.Forms;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// The text editor the GUI host makes (ITextEditorsService): a plain multi-line text control
	/// holding the text. A property is supported when the text control has a writable one of the
	/// name.
	/// </summary>
	internal sealed class CodeEditor : TextBox, ICodeEditor
	{
		public CodeEditor()
		{
			Multiline = true;
			AcceptsReturn = true;
			AcceptsTab = true;
			ScrollBars = System.Windows.Forms.ScrollBars.Both;
			WordWrap = false;
			Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9f);
		}

		public bool IsPropertySupported(string name)
		{
			return FindProperty(name) != null;
		}

		public void SetProperty(string name, object value)
		{
			PropertyInfo property = FindProperty(name);
			if (property != null)
			{
				// The shell's own enums (e.g. Devart.Shell.ScrollBars) carry the values of the
				// WinForms enums of the same name.
				if (value is System.Enum && property.PropertyType.IsEnum && value.GetType() != property.PropertyType)
				{
					value = System.Enum.ToObject(property.PropertyType, System.Convert.ToInt32(value));
				}
				property.SetValue(this, value, null);
			}
		}

		private PropertyInfo FindProperty(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}
			PropertyInfo property = GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			return property != null && property.CanWrite && property.GetIndexParameters().Length == 0 ? property : null;
		}
	}
}
