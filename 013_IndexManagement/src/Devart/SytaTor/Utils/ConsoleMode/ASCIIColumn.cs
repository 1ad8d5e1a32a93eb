namespace Devart.SytaTor.Utils.ConsoleMode
{
	/// <summary>
	/// A column of an ASCIITable: the name of the column of the data table it shows.
	/// </summary>
	internal class ASCIIColumn
	{
		public ASCIIColumn(string name)
		{
			Name = name;
			ColumnType = ASCIIColumnType.Auto;
		}

		public string Name { get; private set; }

		public ASCIIColumnType ColumnType { get; set; }

		/// <summary>
		/// The percentage of a Percentage column.
		/// </summary>
		public int Value { get; set; }
	}
}
