using Devart.SytaTor.Ad.Model;

namespace Devart.SytaTor.Agent.Conditions
{
    /// <summary>
    /// Decides from a campaign and its display history whether the campaign may be shown now.
    /// </summary>
    internal abstract class ShowCondition
    {
        protected ShowCondition(Campaign campaign, ShowInfo showInfo)
        {
            Campaign = campaign;
            ShowInfo = showInfo;
        }

        protected Campaign Campaign { get; }

        protected ShowInfo ShowInfo { get; }

        public abstract bool CanShow();
    }
}
