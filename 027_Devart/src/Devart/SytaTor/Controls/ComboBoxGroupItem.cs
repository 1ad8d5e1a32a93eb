namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// A group caption in the list of a <see cref="ComboBoxGroupEdit"/>: shown above the items of
	/// its group, never chosen itself.
	/// </summary>
	public class ComboBoxGroupItem
	{
		public ComboBoxGroupItem(string caption)
		{
			this.Caption = caption;
		}

		/// <summary>
		/// Gets the caption of the group.
		/// </summary>
		public string Caption { get; private set; }

		public override string ToString()
		{
			return this.Caption;
		}
	}
}
