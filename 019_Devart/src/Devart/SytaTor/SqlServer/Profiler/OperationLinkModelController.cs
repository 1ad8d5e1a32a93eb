using System;
using Devart.Diagram;
using Devart.SytaTor.SqlServer.Profiler.Models;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// Draws a plan link from the child operator to its parent; its width grows with the rows (or the
	/// data size) flowing through it, from 1 to 8.
	/// </summary>
	internal class OperationLinkModelController : LinkController
	{
		public OperationLinkModelController(ControllerService controllerService, IModel model)
			: base(controllerService, model)
		{
		}

		public override void OnMouseEnter()
		{
			ProfilerResultControl_ControllerDiagramService service = ControllerService.GetService<ProfilerResultControl_ControllerDiagramService>();
			if (service != null)
				service.OnShowingTooltip(Model);
		}

		protected override void FillShape(IShape shapeToFill)
		{
			LinkShape shape = (LinkShape)shapeToFill;
			OperationLinkModel link = (OperationLinkModel)Model;
			double amount = link.LineWidthState == LineWidthTypeState.LineWidthDataSize
				? link.DataFlowInfo.EstimatedDataSize.Value * Math.Pow(1024, (int)link.DataFlowInfo.EstimatedDataSize.Unit)
				: link.DataFlowInfo.EstimatedRows;
			// One step per power of ten: 1 row is 1 wide, a million rows 7 wide.
			shape.Width = (float)Math.Min(8, 1 + Math.Max(0, Math.Log10(Math.Max(1, amount))));
			IProfilerPropertiesResolver resolver = ControllerService.ViewService.GetService<IProfilerPropertiesResolver>();
			if (resolver != null)
				shape.Color = resolver.GetLinkColor();
		}
	}
}
