namespace Devart.Diagram
{
	/// <summary>
	/// A command of the diagram (a menu entry of its popup).
	/// </summary>
	public abstract class Action
	{
		protected Action(ControllerService controllerService)
		{
			ControllerService = controllerService;
		}

		public ControllerService ControllerService { get; private set; }

		public abstract string Name { get; }

		public virtual bool Enabled
		{
			get { return true; }
		}

		public virtual bool Visible
		{
			get { return true; }
		}

		/// <summary>
		/// Runs the action when enabled; true when it did its work.
		/// </summary>
		public bool Execute()
		{
			return Enabled && InternalExecute();
		}

		protected abstract bool InternalExecute();
	}
}
