using System.Drawing;

namespace Devart.Diagram
{
	/// <summary>
	/// A text label, free or held by another element.
	/// </summary>
	public class CommentModel : Model
	{
		private string text;
		private Color color = Color.Transparent;
		private Color foreColor = Color.Black;

		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				OnChanged();
			}
		}

		public Color Color
		{
			get { return color; }
			set
			{
				color = value;
				OnChanged();
			}
		}

		public Color ForeColor
		{
			get { return foreColor; }
			set
			{
				foreColor = value;
				OnChanged();
			}
		}

		/// <summary>
		/// The element the comment belongs to, or null for a free comment.
		/// </summary>
		public IModel HolderModel { get; set; }

		/// <summary>
		/// The largest size the comment grows to; empty means no limit.
		/// </summary>
		public SizeD MaxSize { get; set; }

		public Port Port { get; set; }
	}
}
