using System;
using System.Windows.Forms;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// A split container whose first panel keeps SplitRatio of the size (0..1; 0 leaves the
	/// splitter where it is). Horizontal puts the panels side by side.
	/// </summary>
	public class CustomSplitContainer : SplitContainer
	{
		private float splitRatio;

		public CustomSplitContainer()
		{
			Orientation = Orientation.Vertical;
		}

		public bool Horizontal
		{
			get { return Orientation == Orientation.Vertical; }
			set
			{
				Orientation = value ? Orientation.Vertical : Orientation.Horizontal;
				ApplySplitRatio();
			}
		}

		public float SplitRatio
		{
			get { return splitRatio; }
			set
			{
				splitRatio = value;
				ApplySplitRatio();
			}
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			ApplySplitRatio();
		}

		private void ApplySplitRatio()
		{
			if (splitRatio <= 0f || splitRatio >= 1f)
			{
				return;
			}
			int size = Orientation == Orientation.Vertical ? Width : Height;
			int distance = (int)(size * splitRatio);
			if (distance > Panel1MinSize && distance < size - Panel2MinSize - SplitterWidth)
			{
				SplitterDistance = distance;
			}
		}
	}
}
