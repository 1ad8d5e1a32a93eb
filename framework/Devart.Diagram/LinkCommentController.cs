namespace Devart.Diagram
{
	/// <summary>
	/// A comment held by a link: it sits at the middle of the link's line.
	/// </summary>
	public class LinkCommentController : CommentController
	{
		public LinkCommentController(ControllerService controllerService, IModel model)
			: base(controllerService, model)
		{
		}

		/// <summary>
		/// Moves the comment to the middle of its holder link.
		/// </summary>
		public virtual void LayoutLinkComment()
		{
			LinkModel link = CommentModel.HolderModel as LinkModel;
			if (link == null || link.InModel == null || link.OutModel == null)
				return;
			PointD[] points = ControllerService.LayoutService.Router.Route(link);
			PointD a = points[points.Length / 2 - 1];
			PointD b = points[points.Length / 2];
			SizeD size = CommentModel.Size;
			CommentModel.Location = new PointD((a.XValue + b.XValue - size.WidthValue) / 2, (a.YValue + b.YValue - size.HeightValue) / 2);
		}
	}
}
