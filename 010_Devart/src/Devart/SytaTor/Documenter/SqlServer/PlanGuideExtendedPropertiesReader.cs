using Devart.SytaTor.Documenter.SqlServer.Readers;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the plan guides; no catalog query of its own here.
	/// </summary>
	internal class PlanGuideExtendedPropertiesReader : ClassExtendedPropertiesReader
	{
		public PlanGuideExtendedPropertiesReader()
			: base(DbObjectType.PlanGuide, null)
		{
		}
	}
}
