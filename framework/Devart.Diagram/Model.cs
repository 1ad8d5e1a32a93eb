/*
 * Base for diagram elements, holding a location and a size from which Bounds is built. Every
 * assignment to either raises Changed, even when the value is the same. Deleting is raised only
 * when OnDeleting is called, which RootModel does before it removes a child.
 */
using System;

namespace Devart.Diagram
{
	/// <summary>
	/// Base of the diagram's model elements.
	/// </summary>
	public abstract class Model : IModel
	{
		private PointD location;
		private SizeD size;

		public IRootModel Parent { get; set; }

		public PointD Location
		{
			get { return location; }
			set
			{
				location = value;
				OnChanged();
			}
		}

		public SizeD Size
		{
			get { return size; }
			set
			{
				size = value;
				OnChanged();
			}
		}

		/// <summary>
		/// The element's rectangle.
		/// </summary>
		public RectangleD Bounds
		{
			// Bounds is rebuilt on each read, so it always reflects the current location and size.
			get { return new RectangleD(location.XValue, location.YValue, size.WidthValue, size.HeightValue); }
		}

		public event EventHandler Changed;

		public event EventHandler Deleting;

		public void OnDeleting()
		{
			Deleting?.Invoke(this, EventArgs.Empty);
		}

		protected void OnChanged()
		{
			Changed?.Invoke(this, EventArgs.Empty);
		}
	}
}
