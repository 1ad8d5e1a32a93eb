using System;
using System.Linq;

namespace Devart.Diagram
{
	/// <summary>
	/// Makes the diagram's actions: the registered types and those the root controller adds.
	/// </summary>
	public class ActionService
	{
		private readonly ControllerService controllerService;

		public ActionService(ControllerService controllerService)
		{
			this.controllerService = controllerService;
			ActionTypes = new ActionCollection();
		}

		public ActionCollection ActionTypes { get; set; }

		/// <summary>
		/// A new action of the type, or null when the diagram does not offer it.
		/// </summary>
		public Action GetAction(Type actionType)
		{
			RootController root = controllerService.RootController;
			bool offered = ActionTypes.Contains(actionType) || (root != null && root.AdditionalActions.Contains(actionType));
			if (!offered)
				return null;
			return (Action)Activator.CreateInstance(actionType, controllerService);
		}
	}
}
