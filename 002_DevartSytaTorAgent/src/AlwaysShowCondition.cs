/*
 * Supplies a show condition that sets no limit, so every campaign it wraps may be shown.
 */
using Devart.SytaTor.Agent.Conditions;
using Devart.SytaTor.Ad.Model;

namespace Devart.SytaTor.Agent
{
    internal class AlwaysShowCondition : ShowCondition
    {
        public AlwaysShowCondition(Devart.SytaTor.Ad.Model.Campaign campaign, Devart.SytaTor.Ad.Model.ShowInfo showInfo) : base(campaign,showInfo)
        { 

        }

        public override bool CanShow()
        {
            // Campaign and show info are not checked.
            return true;
        }
    }
}
