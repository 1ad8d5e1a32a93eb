using System.Collections.Generic;
using Devart.Shell;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Keeps the long texts (scripts) of one documentation run in memory.
	/// </summary>
	internal class TextCache : ITextCache
	{
		private readonly List<string> texts = new List<string>();

		/// <param name="productInfo">The product whose run the cache serves.</param>
		public TextCache(IProductInfo productInfo)
		{
		}

		public int Add(string text)
		{
			lock (texts)
			{
				texts.Add(text);
				return texts.Count - 1;
			}
		}

		public string Get(int key)
		{
			lock (texts)
			{
				return key >= 0 && key < texts.Count ? texts[key] : null;
			}
		}

		public void Clear()
		{
			lock (texts)
			{
				texts.Clear();
			}
		}
	}
}
