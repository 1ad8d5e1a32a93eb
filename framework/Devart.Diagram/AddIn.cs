namespace Devart.Diagram
{
	/// <summary>
	/// An extension that attaches to a diagram (RegisterAddIn) until it is detached.
	/// </summary>
	public abstract class AddIn
	{
		public Diagram Diagram { get; private set; }

		internal void Attach(Diagram diagram)
		{
			Diagram = diagram;
			OnAttach();
		}

		internal void Detach()
		{
			OnDetach();
			Diagram = null;
		}

		protected abstract void OnAttach();

		protected abstract void OnDetach();
	}
}
