namespace Devart.SytaTor.Ad.Model
{
    /// <summary>
    /// An advertising campaign the agent may show.
    /// </summary>
    internal class Campaign
    {
    }
}
