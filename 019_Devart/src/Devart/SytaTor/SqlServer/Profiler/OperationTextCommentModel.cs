using Devart.Diagram;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// A label under a plan operator (its name, its cost); it sits centred under its holder, the
	/// labels of one operator in the order of their kinds.
	/// </summary>
	internal class OperationTextCommentModel : CommentModel
	{
		public const double LineHeight = 14;
		public const double Width = 120;

		public OperationTextCommentModel(OperationModel holderModel, PlanCommentKind kind)
		{
			HolderModel = holderModel;
			Kind = kind;
			Port = new Port { Align = PortAlignStyle.Bottom };
			Size = new SizeD(Width, LineHeight);
		}

		public PlanCommentKind Kind { get; private set; }
	}
}
