/*
 * Routes focus commands away from this handler to the controller registered for the model that the
 * current z8n6 controller returns from a8L4, and passes every other command to the base handler.
 * Display, erase and execute all resolve that target in the same way. Other responses are
 * highlight selections drawn in the link-select layer.
 */
namespace s84U
{
    using Devart.Diagram;

    internal class P8nv : FocusCommandHandler
    {
        public P8nv(Controller controller, ControllerService controllerService) : base(controller, controllerService)
        {
        }

        /// <summary>
        /// Responses from this handler are placed in the link-select response layer of the static
        /// response layers.
        /// </summary>
        protected override IShape ResponseLayer()
        {
            return base.ControllerService.ViewService.StaticResponseLayer.LinkSelectResponseLayer;
        }

        public override void DisplayResponse(Command command)
        {
            // A focus command needs the controller to be a z8n6; if no controller is registered
            // for the model, nothing is displayed.
            if (command is FocusCommand)
            {
                Devart.SytaTor.SqlServer.Profiler.OperationModel model1 = (base.Controller as z8n6).a8L4();
                Controller controllerForModel = base.ControllerService.GetControllerForModel(model1);
                if (controllerForModel != null)
                {
                    controllerForModel.DisplayResponse(command);
                }
            }
            else
            {
                base.DisplayResponse(command);
            }
        }

        public override void EraseResponse(Command command)
        {
            // As in display, a focus response is erased only through the controller found for the
            // model.
            if (command is FocusCommand)
            {
                Devart.SytaTor.SqlServer.Profiler.OperationModel model1 = (base.Controller as z8n6).a8L4();
                Controller controllerForModel = base.ControllerService.GetControllerForModel(model1);
                if (controllerForModel != null)
                {
                    controllerForModel.EraseResponse(command);
                }
            }
            else
            {
                base.EraseResponse(command);
            }
        }

        protected override IShape CreateDefaultResponse()
        {
            // The default response is a selection shape in highlight style, bound to this
            // handler's controller.
            return new SelectionResponse(base.ControllerService.ViewService, Response.Highlight, base.Controller);
        }

        public override bool Execute(Command command)
        {
            if (command is FocusCommand)
            {
                Devart.SytaTor.SqlServer.Profiler.OperationModel model1 = (base.Controller as z8n6).a8L4();
                Controller controllerForModel = base.ControllerService.GetControllerForModel(model1);
                // Returns false when no controller is registered for the model, otherwise that
                // controller's own result.
                return ((controllerForModel != null) && controllerForModel.Execute(command));
            }
            else
            {
                return base.Execute(command);
            }
        }
    }
}
