using System;

namespace Devart.Diagram
{
	/// <summary>
	/// An element of the diagram's model: where it sits and how big it is.
	/// </summary>
	public interface IModel
	{
		/// <summary>
		/// The root model holding the element, or null before it is added.
		/// </summary>
		IRootModel Parent { get; set; }

		PointD Location { get; set; }

		SizeD Size { get; set; }

		/// <summary>
		/// Raised when a property that changes the drawing changes.
		/// </summary>
		event EventHandler Changed;

		/// <summary>
		/// Raised when the element is being removed from its root.
		/// </summary>
		event EventHandler Deleting;

		void OnDeleting();
	}
}
