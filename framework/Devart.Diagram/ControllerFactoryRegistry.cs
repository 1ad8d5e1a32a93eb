using System;
using System.Collections.Generic;

namespace Devart.Diagram
{
	/// <summary>
	/// Maps a model type to the type of the controller that draws it; a model gets the controller
	/// of its nearest registered type. A controller type has a (ControllerService, IModel) constructor.
	/// </summary>
	public class ControllerFactoryRegistry : Dictionary<Type, Type>
	{
		public Controller CreateController(ControllerService controllerService, IModel model)
		{
			for (Type type = model.GetType(); type != null; type = type.BaseType)
			{
				Type controllerType;
				if (TryGetValue(type, out controllerType))
					return (Controller)Activator.CreateInstance(controllerType, controllerService, model);
			}
			return new Controller(controllerService, model);
		}
	}
}
