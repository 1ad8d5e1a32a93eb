using System;
using Devart.Diagram;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// A controller service of the plan diagram: the operator and link controllers report here when
	/// the pointer comes onto their element, and the view shows the element's hint.
	/// </summary>
	internal class ProfilerResultControl_ControllerDiagramService
	{
		public event EventHandler<ShowingTooltipEventArgs> ShowingTooltip;

		public void OnShowingTooltip(IModel model)
		{
			ShowingTooltip?.Invoke(this, new ShowingTooltipEventArgs(model));
		}
	}
}
