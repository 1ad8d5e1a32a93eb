namespace Devart.Shell
{
	/// <summary>
	/// Counts the use of features; null where the host counts nothing.
	/// </summary>
	public interface IAnalyticsService
	{
		void TrackFeature(string feature);
	}
}
