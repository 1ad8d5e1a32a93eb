// Replaces DevExpress.Data.SelectionChangedEventArgs (DevExpress, which cannot be had here): the
// selection of a view changed (Action Refresh: more than one row may have changed).
using System;
using System.ComponentModel;

namespace DevExpress.Data
{
	public class SelectionChangedEventArgs : EventArgs
	{
		public SelectionChangedEventArgs()
			: this(CollectionChangeAction.Refresh, GridControlInvalidRowHandle)
		{
		}

		public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow)
		{
			Action = action;
			ControllerRow = controllerRow;
		}

		private const int GridControlInvalidRowHandle = int.MinValue;

		public CollectionChangeAction Action { get; private set; }

		public int ControllerRow { get; private set; }
	}
}
