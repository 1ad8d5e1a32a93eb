// Replaces DevExpress.Utils.Behaviors.BehaviorManager (DevExpress, which cannot be had here):
// attaches behaviours to grid views; they are detached when the container is disposed.
using System;
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Utils.Behaviors
{
	public class BehaviorManager : Component
	{
		public BehaviorManager(IContainer container)
		{
			if (container != null)
				container.Add(this);
		}

		private readonly System.Collections.Generic.List<Behavior> behaviors = new System.Collections.Generic.List<Behavior>();

		/// <summary>
		/// Attaches a new behaviour of the type to the view; setup gets it to set it up.
		/// </summary>
		public void Attach<T>(GridView view, Action<T> setup) where T : Behavior, new()
		{
			T behavior = new T();
			if (setup != null)
				setup(behavior);
			behavior.Attach(view);
			behaviors.Add(behavior);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (Behavior behavior in behaviors)
					behavior.Dispose();
				behaviors.Clear();
			}
			base.Dispose(disposing);
		}
	}
}
