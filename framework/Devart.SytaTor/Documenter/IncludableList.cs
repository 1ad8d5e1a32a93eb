using System.Collections.Generic;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// A list that is itself included in or left out of the documentation as a whole.
	/// </summary>
	public class IncludableList<T> : List<T>, IIncludable
	{
		public IncludableList()
		{
			Included = true;
		}

		public IncludableList(int capacity)
			: base(capacity)
		{
			Included = true;
		}

		public IncludableList(IEnumerable<T> items)
			: base(items)
		{
			Included = true;
		}

		public bool Included { get; set; }
	}
}
