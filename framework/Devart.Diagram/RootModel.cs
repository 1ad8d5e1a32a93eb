/*
 * Keeps the diagram's element list. Adding or removing a child sets or clears its Parent, attaches
 * or detaches links, and raises ChildrenChanged. BeginUpdate and EndUpdate nest: while any update
 * is open, changes only set a flag, and closing the last update raises one ChildrenChanged for all
 * of them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Devart.Diagram
{
	/// <summary>
	/// The root model: the list of the diagram's elements.
	/// </summary>
	public class RootModel : Model, IRootModel
	{
		private readonly List<IModel> children = new List<IModel>();
		private int updateCount;
		private bool changedInUpdate;

		public RootModel()
		{
			GridEnabled = true;
		}

		public IList<IModel> Children
		{
			// Returns a read-only wrapper over the live list, so it reflects later changes.
			// Changes must go through AddChild and RemoveChild.
			get { return new ReadOnlyCollection<IModel>(children); }
		}

		public bool GridEnabled { get; set; }

		public event EventHandler ChildrenChanged;

		public virtual void AddChild(IModel model)
		{
			if (model == null)
				throw new ArgumentNullException("model");
			// Duplicates are not checked, so the same model can appear twice.
			children.Add(model);
			model.Parent = this;
			LinkModel link = model as LinkModel;
			if (link != null)
			{
				link.Attach();
			}
			RaiseChildrenChanged();
		}

		public virtual void RemoveChild(IModel model, bool removeLinks)
		{
			if (!children.Contains(model))
				return;
			// Deleting is raised while the model is still in the list and still has its Parent.
			model.OnDeleting();
			children.Remove(model);
			model.Parent = null;
			LinkModel link = model as LinkModel;
			if (link != null)
			{
				link.Detach();
			}
			LinkableModelBase linkable = model as LinkableModelBase;
			if (removeLinks && linkable != null)
			{
				// The links are copied with ToList first, because each RemoveChild changes
				// children. The false argument stops the removal from cascading further.
				foreach (LinkModel l in children.OfType<LinkModel>().Where(l => l.InModel == linkable || l.OutModel == linkable).ToList())
				{
					RemoveChild(l, false);
				}
			}
			RaiseChildrenChanged();
		}

		public void BeginUpdate(object reason)
		{
			// The reason argument is not used, and only the nesting depth counts.
			updateCount++;
		}

		public void EndUpdate()
		{
			// An extra EndUpdate never takes the count below zero.
			if (updateCount > 0)
				updateCount--;
			// Two BeginUpdate calls, some changes, then one EndUpdate raise nothing. The second
			// EndUpdate raises a single event.
			if (updateCount == 0 && changedInUpdate)
			{
				changedInUpdate = false;
				ChildrenChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		private void RaiseChildrenChanged()
		{
			if (updateCount > 0)
			{
				changedInUpdate = true;
				return;
			}
			ChildrenChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
