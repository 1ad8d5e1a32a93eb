namespace Devart.SytaTor.Ad.Model
{
    /// <summary>
    /// The display history of one campaign.
    /// </summary>
    internal class ShowInfo
    {
    }
}
