using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The properties of a documentation model, kept in the order added; the table of them as a
	/// whole may be left out.
	/// </summary>
	public class PropertyCollection : IEnumerable<IProperty>, IIncludable
	{
		private readonly List<IProperty> items = new List<IProperty>();

		public PropertyCollection()
		{
			Included = true;
		}

		public bool Included { get; set; }

		public int Count
		{
			get { return items.Count; }
		}

		/// <summary>
		/// Adds the property, replacing one of the same name.
		/// </summary>
		public void Add(IProperty property)
		{
			int index = items.FindIndex(p => p.Name == property.Name);
			if (index >= 0)
				items[index] = property;
			else
				items.Add(property);
		}

		public bool Remove(string name)
		{
			return items.RemoveAll(p => p.Name == name) > 0;
		}

		public IProperty this[string name]
		{
			get { return items.FirstOrDefault(p => p.Name == name); }
		}

		public IEnumerator<IProperty> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
