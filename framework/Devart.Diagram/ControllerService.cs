using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.Diagram
{
	/// <summary>
	/// Keeps a controller per model element of the diagram's root and the services the controllers
	/// use; redraws the diagram when something changes (once per batch between BeginUpdate and EndUpdate).
	/// </summary>
	public class ControllerService : ServiceProviderBase
	{
		private readonly Diagram diagram;
		private readonly Dictionary<IModel, Controller> controllers = new Dictionary<IModel, Controller>();
		private IRootModel observedRoot;
		private int updateCount;

		public ControllerService(Diagram diagram)
		{
			this.diagram = diagram;
			LayoutService = new LayoutService();
			SelectionService = new SelectionService(this);
			InteractionService = new InteractionService(this);
		}

		public ViewService ViewService
		{
			get { return diagram.ViewService; }
		}

		public InteractionService InteractionService { get; private set; }

		public LayoutService LayoutService { get; private set; }

		public SelectionService SelectionService { get; private set; }

		public RootController RootController { get; private set; }

		public void BeginUpdate()
		{
			updateCount++;
		}

		public void EndUpdate()
		{
			if (updateCount > 0)
				updateCount--;
			if (updateCount == 0)
			{
				Synchronize();
				Invalidate();
			}
		}

		public Controller GetControllerForModel(IModel model)
		{
			Synchronize();
			Controller controller;
			if (model == observedRoot)
				return RootController;
			return model != null && controllers.TryGetValue(model, out controller) ? controller : null;
		}

		public bool Contains(Controller controller)
		{
			return controller == RootController || controllers.ContainsValue(controller);
		}

		/// <summary>
		/// Redraws the diagram unless a batch update is running.
		/// </summary>
		public void Invalidate()
		{
			if (updateCount == 0)
				ViewService.DrawService.Invalidate();
		}

		/// <summary>
		/// Makes the controllers again (after the root model or the registry changed).
		/// </summary>
		internal void Rebuild()
		{
			if (observedRoot != null)
				observedRoot.ChildrenChanged -= RootModel_ChildrenChanged;
			controllers.Clear();
			observedRoot = diagram.ModelService.RootModel;
			observedRoot.ChildrenChanged += RootModel_ChildrenChanged;
			RootController = (diagram.ControllerFactoryRegistry.CreateController(this, observedRoot) as RootController)
				?? new FreeFormRootController(this, observedRoot);
			Type keyboardHandlerType = RootController.GetKeyboardHandlerType();
			if (keyboardHandlerType != null && InteractionService.KeyboardHandler.GetType() == typeof(DefaultKeyboardHandler))
				InteractionService.RegisterKeyboardHandler((KeyboardHandler)Activator.CreateInstance(keyboardHandlerType, this));
			Synchronize();
			Invalidate();
		}

		private void Synchronize()
		{
			if (observedRoot == null || RootController == null)
				return;
			IList<IModel> models = observedRoot.Children;
			// Runs on every GetControllerForModel call: a set finds the removed elements in one pass.
			HashSet<IModel> present = new HashSet<IModel>(models);
			foreach (IModel removed in controllers.Keys.Where(m => !present.Contains(m)).ToList())
			{
				RootController.Children.Remove(controllers[removed]);
				controllers.Remove(removed);
			}
			foreach (IModel model in models)
			{
				if (controllers.ContainsKey(model))
					continue;
				Controller controller = diagram.ControllerFactoryRegistry.CreateController(this, model);
				controllers[model] = controller;
				RootController.Children.Add(controller);
			}
		}

		private void RootModel_ChildrenChanged(object sender, EventArgs e)
		{
			if (updateCount == 0)
			{
				Synchronize();
				Invalidate();
			}
		}
	}
}
