namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
	/// <summary>
	/// A column of the trace grid: the field name, the caption shown and the XE data type.
	/// </summary>
	internal class QsMi
	{
		public QsMi(string name, string caption, zs0i type)
		{
			Name = name;
			Caption = caption;
			Type = type;
		}

		/// <summary>
		/// Gets the field name.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Gets the caption shown in the grid.
		/// </summary>
		public string Caption { get; private set; }

		/// <summary>
		/// Gets the XE data type of the field.
		/// </summary>
		public zs0i Type { get; private set; }
	}
}
