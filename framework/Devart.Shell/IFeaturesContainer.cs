namespace Devart.Shell
{
	/// <summary>
	/// The features of the running product; names compare without regard to case.
	/// </summary>
	public interface IFeaturesContainer
	{
		void AddFeature(string name);

		bool IsAvailable(string name);
	}
}
