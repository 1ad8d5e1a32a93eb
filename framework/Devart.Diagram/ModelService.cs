/*
 * Keeps the current root model, which starts as an empty RootModel and can never be set to null.
 * Every assignment raises RootModelChanged.
 */
using System;

namespace Devart.Diagram
{
	/// <summary>
	/// Holds the diagram's root model.
	/// </summary>
	public class ModelService
	{
		private IRootModel rootModel = new RootModel();

		public IRootModel RootModel
		{
			get { return rootModel; }
			set
			{
				rootModel = value ?? throw new ArgumentNullException("value");
				RootModelChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public event EventHandler RootModelChanged;
	}
}
