using System;
using System.Collections.Generic;
using Devart.Diagram;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// The entries of the plan diagram's popup: the diagram's actions that are visible for the plan
	/// shown (UpdateMenu makes them again after a new plan).
	/// </summary>
	internal class ProfilerResultControl_MenuService
	{
		private readonly Devart.Diagram.Diagram diagram;
		private readonly List<Devart.Diagram.Action> actions = new List<Devart.Diagram.Action>();

		public ProfilerResultControl_MenuService(Devart.Diagram.Diagram diagram)
		{
			this.diagram = diagram;
		}

		public IList<Devart.Diagram.Action> Actions
		{
			get { return actions; }
		}

		public void UpdateMenu()
		{
			actions.Clear();
			ActionService actionService = diagram.ControllerService.InteractionService.ActionService;
			List<Type> types = new List<Type>(actionService.ActionTypes);
			RootController root = diagram.ControllerService.RootController;
			if (root != null)
			{
				foreach (Type type in root.AdditionalActions)
				{
					if (!types.Contains(type))
						types.Add(type);
				}
			}
			foreach (Type type in types)
			{
				Devart.Diagram.Action action = actionService.GetAction(type);
				if (action != null && action.Visible)
					actions.Add(action);
			}
		}
	}
}
