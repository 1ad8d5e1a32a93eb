using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The keys a column takes part in, shown as icons linking to the key sections.
	/// </summary>
	public class KeyModelReference
	{
		private readonly KeyModelInfo[] keys;

		public KeyModelReference(KeyModelInfo[] keys)
		{
			this.keys = keys ?? new KeyModelInfo[0];
		}

		public IEnumerable<KeyModelInfo> Keys
		{
			get { return keys; }
		}

		public override string ToString()
		{
			return string.Join(", ", keys.Select(k => k.Description));
		}
	}
}
