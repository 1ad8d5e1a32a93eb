// Replaces DevExpress.XtraEditors.Controls.EditorButton (DevExpress, which cannot be had here):
// a button shown at the right of a button editor.
namespace DevExpress.XtraEditors.Controls
{
	public class EditorButton
	{
		public EditorButton()
			: this(ButtonPredefines.Ellipsis)
		{
		}

		public EditorButton(ButtonPredefines kind)
		{
			Kind = kind;
			Visible = true;
			Enabled = true;
		}

		public ButtonPredefines Kind { get; set; }

		public string Caption { get; set; }

		public object Tag { get; set; }

		public bool Visible { get; set; }

		public bool Enabled { get; set; }

		/// <summary>
		/// The text the button shows: its caption, or a sign for its kind.
		/// </summary>
		internal string DisplayText
		{
			get
			{
				if (!string.IsNullOrEmpty(Caption))
					return Caption;
				switch (Kind)
				{
					case ButtonPredefines.Combo:
					case ButtonPredefines.DropDown:
						return "v";
					case ButtonPredefines.Delete:
					case ButtonPredefines.Close:
					case ButtonPredefines.Clear:
						return "x";
					case ButtonPredefines.Plus:
						return "+";
					case ButtonPredefines.Minus:
						return "-";
					case ButtonPredefines.OK:
						return "OK";
					default:
						return "...";
				}
			}
		}
	}
}
