/*
 * Returns the plan XML text held by a profiler element whose Data must be a ShowPlanXML.
 */
using Devart.SytaTor.QueryProfiler;
using Devart.SytaTor.SqlServer.Profiler.Models;

namespace s84U
{
	internal class PlanXmlView : Devart.SytaTor.QueryProfiler.PlanXmlView
	{
		public override string GetPlanXml(IQueryProfilerElement planElement)
		{
			ShowPlanXML plan = (ShowPlanXML)planElement.Data;
			return plan.Xml;
		}
	}
}
