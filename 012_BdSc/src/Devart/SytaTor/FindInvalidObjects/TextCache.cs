using System.Collections.Generic;

namespace Devart.SytaTor.FindInvalidObjects
{
	/// <summary>
	/// Keeps the source texts of the objects one search finds, so the results hold a key instead
	/// of the text, and the text is dropped with the cache when the results are cleared.
	/// </summary>
	public class TextCache
	{
		private readonly List<string> texts = new List<string>();

		/// <summary>
		/// Stores a text and returns its key.
		/// </summary>
		public int Add(string text)
		{
			lock (texts)
			{
				texts.Add(text);
				return texts.Count - 1;
			}
		}

		/// <summary>
		/// Replaces the text stored under the key.
		/// </summary>
		public void Set(int key, string text)
		{
			lock (texts)
			{
				texts[key] = text;
			}
		}

		/// <summary>
		/// The text stored under the key.
		/// </summary>
		public string Get(int key)
		{
			lock (texts)
			{
				return texts[key];
			}
		}

		/// <summary>
		/// Drops every text.
		/// </summary>
		public void Clear()
		{
			lock (texts)
			{
				texts.Clear();
			}
		}
	}
}
