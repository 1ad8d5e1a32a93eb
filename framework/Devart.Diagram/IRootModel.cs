using System;
using System.Collections.Generic;

namespace Devart.Diagram
{
	/// <summary>
	/// The top model of a diagram; it holds every element drawn.
	/// </summary>
	public interface IRootModel : IModel
	{
		IList<IModel> Children { get; }

		bool GridEnabled { get; set; }

		void AddChild(IModel model);

		/// <summary>
		/// Removes the element; with <paramref name="removeLinks"/> the links that end on it go too.
		/// </summary>
		void RemoveChild(IModel model, bool removeLinks);

		/// <summary>
		/// Starts a batch of changes; the listeners hear of it once, at the matching EndUpdate.
		/// </summary>
		void BeginUpdate(object reason);

		void EndUpdate();

		/// <summary>
		/// Raised when children were added or removed (after the outermost EndUpdate in a batch).
		/// </summary>
		event EventHandler ChildrenChanged;
	}
}
