namespace Devart.Windows.Forms.XtraEditors.Controls
{
	/// <summary>
	/// A character that an option page offers in a list.
	/// </summary>
	public class CharItem
	{
		public CharItem(char value)
		{
			Value = value;
		}

		public char Value { get; }
	}
}
