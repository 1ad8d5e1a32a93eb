namespace Devart.Diagram
{
	/// <summary>
	/// A line of right angles: from the out element's left or right side, horizontally to the middle
	/// between the two, vertically to the in element's row, then horizontally to its side.
	/// </summary>
	public class AngleRouteAlgorithm : RouteAlgorithm
	{
		public override PointD[] Route(LinkModel link)
		{
			PointD from = Center(link.OutModel);
			PointD to = Center(link.InModel);
			bool leftward = to.XValue <= from.XValue;
			double fromX = leftward ? link.OutModel.Location.XValue : link.OutModel.Location.XValue + link.OutModel.Size.WidthValue;
			double toX = leftward ? link.InModel.Location.XValue + link.InModel.Size.WidthValue : link.InModel.Location.XValue;
			double middle = (fromX + toX) / 2;
			return new[]
			{
				new PointD(fromX, from.YValue),
				new PointD(middle, from.YValue),
				new PointD(middle, to.YValue),
				new PointD(toX, to.YValue)
			};
		}
	}
}
