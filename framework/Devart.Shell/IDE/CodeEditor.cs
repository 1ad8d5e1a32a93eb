/*
 * Multi-line, non-wrapping, monospace text box used as the code editor. Named properties are
 * resolved by reflection over its own public, writable, non-indexed properties, so any such
 * TextBox property works with no code per name. Mouse releases are forwarded as MouseAction with
 * the button, click count, position and wheel delta. Of the commands, only Standard SelectAll and
 * Copy are answered here; all others return NotHandled so that other handlers can take them.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// The text editor the GUI host makes (ITextEditorsService): a plain multi-line text control
	/// holding the text. A property is supported when the text control has a writable one of the
	/// name. A mouse click is reported as MouseAction; the Standard commands SelectAll and Copy
	/// act on the text.
	/// </summary>
	internal sealed class CodeEditor : TextBox, ICodeEditor
	{
		public CodeEditor()
		{
			Multiline = true;
			// AcceptsReturn and AcceptsTab keep Enter and Tab as text instead of pressing a
			// dialog's default button or moving focus.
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

		/// <summary>
		/// An unknown or read-only name is ignored; a value of an unfitting type makes
		/// PropertyInfo.SetValue throw.
		/// </summary>
		public void SetProperty(string name, object value)
		{
			PropertyInfo property = FindProperty(name);
			if (property != null)
			{
				// The shell's own enums (e.g. Devart.Shell.ScrollBars) carry the values of the
				// WinForms enums of the same name.
				if (value is System.Enum && property.PropertyType.IsEnum && value.GetType() != property.PropertyType)
				{
					// Only the underlying number is carried over, so a source enum member with
					// value 2 becomes the target enum's member 2.
					value = System.Enum.ToObject(property.PropertyType, System.Convert.ToInt32(value));
				}
				property.SetValue(this, value, null);
			}
		}

		public object GetProperty(string name)
		{
			// Because FindProperty accepts only writable properties, asking for a read-only one
			// returns null.
			PropertyInfo property = FindProperty(name);
			return property != null ? property.GetValue(this, null) : null;
		}

		public IEditorSource EditorSource { get; set; }

		public bool IsEmpty
		{
			get { return TextLength == 0; }
		}

		public Point CaretPosition
		{
			get
			{
				// Returns (column, line). With text "ab\r\ncd" and SelectionStart 5, the line is
				// 1, that line starts at 4, so the result is (1, 1).
				int line = GetLineFromCharIndex(SelectionStart);
				return new Point(SelectionStart - GetFirstCharIndexFromLine(line), line);
			}
		}

		public Point PosToClient(int x, int y)
		{
			// x is a column and y a line. For a line that does not exist the index is negative,
			// and the position of the first character is returned instead.
			int index = GetFirstCharIndexFromLine(y);
			return GetPositionFromCharIndex(index < 0 ? 0 : index + x);
		}

		public event EventHandler<TextMouseEventArgs> MouseAction;

		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp(e);
			EventHandler<TextMouseEventArgs> handler = MouseAction;
			if (handler != null)
			{
				handler(this, new TextMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
			}
		}

		public CommandStatus UpdateCommand(ICommand command, object instance)
		{
			if (command == null || !string.Equals(command.Group, "Standard", StringComparison.OrdinalIgnoreCase))
			{
				return CommandStatus.NotHandled;
			}
			if (string.Equals(command.Name, "SelectAll", StringComparison.OrdinalIgnoreCase))
			{
				// Handled means the command's Enabled flag was set here: SelectAll needs some
				// text, Copy needs a selection.
				command.Enabled = TextLength > 0;
				return CommandStatus.Handled;
			}
			if (string.Equals(command.Name, "Copy", StringComparison.OrdinalIgnoreCase))
			{
				command.Enabled = SelectionLength > 0;
				return CommandStatus.Handled;
			}
			return CommandStatus.NotHandled;
		}

		public CommandStatus InvokeCommand(ICommand command, object instance)
		{
			if (command == null || !string.Equals(command.Group, "Standard", StringComparison.OrdinalIgnoreCase))
			{
				return CommandStatus.NotHandled;
			}
			if (string.Equals(command.Name, "SelectAll", StringComparison.OrdinalIgnoreCase))
			{
				SelectAll();
				return CommandStatus.Success;
			}
			if (string.Equals(command.Name, "Copy", StringComparison.OrdinalIgnoreCase))
			{
				Copy();
				return CommandStatus.Success;
			}
			return CommandStatus.NotHandled;
		}

		private PropertyInfo FindProperty(string name)
		{
			if (string.IsNullOrEmpty(name))
			{
				return null;
			}
			PropertyInfo property = GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
			// Indexers and read-only properties are rejected, so IsPropertySupported, SetProperty
			// and GetProperty all see the same set of names.
			return property != null && property.CanWrite && property.GetIndexParameters().Length == 0 ? property : null;
		}
	}
}
