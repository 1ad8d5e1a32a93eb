using System.Windows.Forms;
using Devart.Diagram;

namespace Devart.SytaTor.Diagram.Actions
{
	/// <summary>
	/// Shows the full text of the selected label (labels are cut to their width on the diagram).
	/// </summary>
	internal class ShowFullTextAction : Devart.Diagram.Action
	{
		public ShowFullTextAction(ControllerService controllerService)
			: base(controllerService)
		{
		}

		public override string Name
		{
			get { return "Show Full Text"; }
		}

		public override bool Enabled
		{
			get { return SelectedComment != null && !string.IsNullOrEmpty(SelectedComment.Text); }
		}

		private CommentModel SelectedComment
		{
			get { return ControllerService.SelectionService.PrimarySelection.Model as CommentModel; }
		}

		protected override bool InternalExecute()
		{
			MessageBox.Show(SelectedComment.Text);
			return true;
		}
	}
}
