namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Keeps long texts (object scripts) out of the documentation models: a model holds the key,
	/// the cache the text.
	/// </summary>
	public interface ITextCache
	{
		/// <summary>
		/// Stores the text and returns its key.
		/// </summary>
		int Add(string text);

		/// <summary>
		/// The text stored under the key.
		/// </summary>
		string Get(int key);

		/// <summary>
		/// Drops every text.
		/// </summary>
		void Clear();
	}
}
