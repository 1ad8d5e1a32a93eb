/*
 * Comment model for an operation model, with a centered port and the maximum size fixed at 50 by
 * 20.
 */
using Devart.SytaTor.QueryProfiler;
using Devart.Diagram;

namespace Devart.SytaTor.SqlServer.Profiler
{
	internal class OperationLinkCommentModel : CommentModel
	{
		internal OperationLinkCommentModel(OperationModel holderModel)
		{
			base.HolderModel = holderModel;
			Port port = new Port();
			port.Align = PortAlignStyle.Center;
			base.MaxSize = new SizeD(50.0, 20.0);
			base.Port = port;
		}
	}
}
