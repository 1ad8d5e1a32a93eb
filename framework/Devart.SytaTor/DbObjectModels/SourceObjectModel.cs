using System.Collections.Generic;

namespace Devart.SytaTor.DbObjectModels
{
	/// <summary>
	/// The model of an object that has source text (a procedure, a function, a view): the texts
	/// read for it are kept by slot (5 is the definition).
	/// </summary>
	public class SourceObjectModel : DbObjectModel
	{
		/// <summary>
		/// The slot of the object's definition.
		/// </summary>
		public const int DefinitionSlot = 5;

		private readonly Dictionary<int, string> texts = new Dictionary<int, string>();

		public SourceObjectModel(ObjectModelName name, DbObjectType objectType, ILocation location)
			: base(name, objectType, location)
		{
		}

		/// <summary>
		/// Keeps a text of the object in the slot.
		/// </summary>
		/// <param name="fullNames">Whether the names in the text carry their schema.</param>
		public void SetCachedString(int slot, string text, bool fullNames)
		{
			texts[slot] = text;
		}

		/// <summary>
		/// The text of the slot; null when none was read.
		/// </summary>
		public string GetCachedString(int slot)
		{
			string text;
			return texts.TryGetValue(slot, out text) ? text : null;
		}
	}
}
