// Replaces DevExpress.Utils.Behaviors.Behavior (DevExpress, which cannot be had here): a piece of
// behaviour that a BehaviorManager attaches to a grid view.
using System;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.Utils.Behaviors
{
	public abstract class Behavior : IDisposable
	{
		/// <summary>
		/// The view the behaviour is attached to.
		/// </summary>
		protected GridView View { get; private set; }

		internal void Attach(GridView view)
		{
			View = view;
			OnAttach();
		}

		protected abstract void OnAttach();

		protected abstract void OnDetach();

		public void Dispose()
		{
			if (View != null)
			{
				OnDetach();
				View = null;
			}
		}
	}
}
