using Devart.SytaTor.Documenter;

namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// An object that keeps its text in a text cache.
	/// </summary>
	public interface ISupportTextCache
	{
		void SetTextCache(ITextCache textCache);
	}
}
