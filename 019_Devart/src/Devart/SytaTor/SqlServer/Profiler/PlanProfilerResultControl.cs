/*
 * Shows a profiled SQL Server query plan as a diagram of operation shapes joined by links, with a
 * cost label, a best-fit button and hover hints. ShowInfo stores the plan view model, and
 * PlanProfilerResultControl_SetFormState clears the root model. It then runs the nested
 * PlanLayoutBuilder to create, place and link the shapes, and moves the view port to a starting
 * point. UpdatePlanStatistic pushes live counters into shape controllers. It finds them through a
 * dictionary keyed by plan node id, which is built on the first update after each rebuild. A
 * visual style change swaps the image cache and rebuilds the current plan. Zooming or scrolling
 * away from the starting view reveals the best-fit button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;

using Devart.SytaTor;
using Devart.SytaTor.Diagram;
using Devart.SytaTor.Diagram.Actions;
using Devart.SytaTor.Diagramming;
using Devart.SytaTor.QueryProfiler;
using Devart.SytaTor.SqlServer.Profiler.Models;
using Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Virtual;

using Devart.Diagram;
using Devart.Diagram.Overview;

using Devart.Shell;
using Devart.Shell.Common.Utils;
using Devart.Shell.Core.Interfaces.PropertyBrowser;

namespace Devart.SytaTor.SqlServer.Profiler
{
    /// <summary>
    /// The representation of the data of executed query profiling data in plan format.
    /// </summary>
    internal partial class PlanProfilerResultControl : ProfilerResultBaseControl, IProfilerElementView, IClipboardUser, IPropertyBrowserItemsSource
    {
        #region Private fields

        /// <summary>
        /// Diagram that holds every plan shape; created in Extra_ProfilerResultControlBase and torn
        /// down in Dispose.
        /// </summary>
        private Devart.Diagram.Diagram _diagram;

        /// <summary>
        /// Overview add-in registered on the diagram; Dispose unregisters it before disposing the
        /// diagram.
        /// </summary>
        private AutoHideableOverviewAddIn _overviewAddIn;

        /// <summary>
        /// HTML-enabled label floated at the top-left corner of the diagram control, showing
        /// estimated plan cost and, after UpdateQueryCost, batch cost.
        /// </summary>
        private LabelControl _lblQueryCost;
        /// <summary>
        /// Button floated at the top-right corner; visible only after the view port leaves scale 1
        /// or the starting location, and hidden again when clicked.
        /// </summary>
        private SimpleButton _bestFitButton;

        private ProfilerToolTipController _toolTipController;

        /// <summary>
        /// Single super tooltip reused for every hint; PlanHintsUtils.BuildToolTip refills it
        /// before each showing.
        /// </summary>
        private ProfilerSuperToolTip _superToolTip;

        private readonly QueryProfiler.SqlProfilerControl _profiler;
        /// <summary>
        /// Image source for operation shapes; handed to each PlanLayoutBuilder and replaced on
        /// every visual style change.
        /// </summary>
        private PlanImageCache _imageCache;
        /// <summary>
        /// Currently shown plan view model; null until the first ShowInfo, which is why the
        /// properties below check it.
        /// </summary>
        private ShowPlanXMLViewModel _formState;
        private readonly ProfilerCommandTargetHandler _cmdTargetHandler;

        private bool _landscapeView;
        /// <summary>
        /// True only while the best-fit click resets the view port, so the view port handler does
        /// not show the button again mid-reset.
        /// </summary>
        private bool _bestFitButtonClick;

        /// <summary>
        /// Starting view port position after the last layout, 15 units left of and 30 above the
        /// work area's top-left corner; the best-fit button returns here.
        /// </summary>
        private PointD _initialViewPortLocation;

        /// <summary>
        /// Whether a plan hint is currently up; mouse handlers only hide hints when this is set.
        /// </summary>
        private bool _hintShown;

        /// <summary>
        /// Maps a plan node id to the controller of its shape plus controllers of unrendered shapes
        /// chained in front of it; filled lazily by CreateShapesDictionary and cleared whenever the
        /// model is cleared.
        /// </summary>
        private Dictionary<int, RelOperationModelController[]> _shapesDictionary;

        /// <summary>
        /// Layout height of the last built plan plus 30.
        /// </summary>
        private int _sizeMultiplier;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the PlanProfilerResultControl class.
        /// </summary>
        /// <param name="profiler"></param>
        public PlanProfilerResultControl(QueryProfiler.SqlProfilerControl profiler)
        {
            WinUtils.FixFPU();

            _profiler = profiler;
            // Creates the diagram first, because the command handler on the next line takes
            // _diagram and would otherwise receive null.
            Extra_ProfilerResultControlBase();

            _cmdTargetHandler = new ProfilerCommandTargetHandler(profiler) { Diagram = _diagram };
            // The tooltip controller must exist before Dispose or OnDeactivate run, since both
            // call PlanProfilerResultControl_HidePlanHint.
            InitializeToolTipLogic();

            // The options subscription is removed in Dispose; the SizeChanged handler keeps the
            // best-fit button pinned to the right edge.
            ServiceManager.Options.OptionsChanged += new EventHandler<OptionsChangedEventArgs>(Options_OptionsChanged);
            SizeChanged += new EventHandler(PlanProfilerResultControl_SizeChanged);
        }

        #endregion

        #region Plan control overrides

        /// <summary>
        /// Hides any hint and strips services and the overview add-in from the diagram before
        /// disposing it, then lets the base class dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ServiceManager.Options.OptionsChanged -= Options_OptionsChanged;

                if (_cmdTargetHandler != null)
                {
                    _cmdTargetHandler.Dispose();
                }

                if (_diagram != null)
                {
                    PlanProfilerResultControl_HidePlanHint();

                    _diagram.RemoveAllServices();
                    _diagram.UnregisterAddIn(_overviewAddIn);
                    _diagram.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Set only by PlanProfilerResultControl_SetFormState; for example a layout 520 units high
        /// gives 550.
        /// </summary>
        public int SizeMultiplier
        {
            get
            {
                return _sizeMultiplier;
            }
            private set
            {
                _sizeMultiplier = value;
            }
        }

        /// <summary>
        /// Setting true adds one pixel of padding and reapplies the current visual style, so
        /// OnVisualStyleChanged paints the back color with the splitter color around the diagram;
        /// setting false only stores the flag.
        /// </summary>
        public bool ShowsLandscapeView
        {
            get
            {
                return _landscapeView;
            }
            set
            {
                _landscapeView = value;

                if (_landscapeView)
                {
                    Padding = new Padding(1);

                    IVisualStyleService visualStyleService = ServiceManager.TryGetService<IVisualStyleService>();
                    if (visualStyleService != null)
                    {
                        OnVisualStyleChanged(visualStyleService);
                    }
                }
            }
        }

        /// <summary>
        /// Null when no plan has been shown or when the selected plan is not a StatementViewModel.
        /// </summary>
        public StatementViewModel SelectedPlan
        {
            get
            {
                if (_formState == null)
                {
                    return null;
                }

                return _formState.SelectedPlan as StatementViewModel;
            }
        }

        public ShowPlanXMLViewModel MsFormState
        {
            get
            {
                return _formState;
            }
        }

        /// <summary>
        /// False before any plan has been shown; otherwise taken from the plan's Live flag.
        /// </summary>
        public bool IsExecutionPlanLive
        {
            get
            {
                if (_formState == null)
                {
                    return false;
                }
                return _formState.Plan.Live;
            }
        }

        #endregion

        #region Not support

        /// <summary>
        /// Select-all is reported as unavailable and SelectAll throws; printing is available and
        /// goes through the diagram print handler.
        /// </summary>
        public bool CanSelectAll
        {
            get
            {
                return false;
            }
        }

        public bool CanPrint
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region IControl implementation

        /// <summary>
        /// Hides any hint and empties the diagram while keeping _formState, so a later ShowInfo
        /// with the same element rebuilds the plan because the children count is then zero.
        /// </summary>
        public void OnDeactivate()
        {
            PlanProfilerResultControl_HidePlanHint();

            // Skips the batched update when there is nothing to remove.
            if (_diagram.ModelService.RootModel.Children.Count > 0)
            {
                _diagram.ModelService.RootModel.BeginUpdate(null);
                _diagram.ControllerService.BeginUpdate();
                try
                {
                    PlanProfilerResultControl_ClearModelService();
                }
                finally
                {
                    _diagram.ModelService.RootModel.EndUpdate();
                    _diagram.ControllerService.EndUpdate();
                }
            }
        }

        public void Print()
        {
            DiagramCommandHandlers.Print(_diagram);
        }

        public void SelectAll()
        {
            throw new NotSupportedException();
        }
       
        /// <summary>
        /// Requires SelectedPlan to be non-null. Batch cost uses "#0.##", so 12.3456 shows as
        /// 12.35; the estimated cost uses round-trip "R" formatting with the current culture.
        /// </summary>
        public void UpdateQueryCost(double batchCost)
        {
            _lblQueryCost.Text = string.Format("{0}: <b>{1:#0.##}%</b> {2}: <b>{3:R}</b>",
                MsSqlProfilerSR.BatchCost, batchCost, MsSqlProfilerSR.EstCost, SelectedPlan.EstimatedTotalCost);

            ProfilerResultControlPlan_DiagramService drawService = _diagram.ViewService.GetService<ProfilerResultControlPlan_DiagramService>();

            // An empty color from GetCPUTimeColor means no highlight for this cost, so the label
            // becomes transparent; in both branches the text takes the draw service fore color.
            _lblQueryCost.BackColor = ProfilerUtils.GetCPUTimeColor(batchCost);
            if (_lblQueryCost.BackColor == Color.Empty)
            {
                _lblQueryCost.BackColor = Color.Transparent;
                _lblQueryCost.ForeColor = drawService.ForeColor;
            }
            else
            {
                _lblQueryCost.ForeColor = drawService.ForeColor;
            }
        }

        /// <summary>
        /// Does nothing while the diagram is empty. Builds the node-id map on the first call after
        /// each rebuild, then hands every counter to all controllers registered for its node id, so
        /// unrendered shapes in front of a rendered one receive the same numbers.
        /// </summary>
        public void UpdatePlanStatistic(SnapshotEventArgs e)
        {
            IRootModel rootModel = _diagram.ModelService.RootModel;
            IList<IModel> children = rootModel.Children;

            if (children.Count != 0)
            {
                if (_shapesDictionary == null || _shapesDictionary.Count == 0)
                {
                    CreateShapesDictionary(e.Generals, children);
                }

                // Model and controller updates are batched, so many counter changes produce one
                // refresh; the finally block ends both even if a controller throws.
                _diagram.ModelService.RootModel.BeginUpdate(null);
                _diagram.ControllerService.BeginUpdate();

                try
                {
                    for (int i = 0; i < e.Generals.Length; i++)
                    {
                        PopularCounter popularCounter = e.Generals[i];
                        // Counters without a plan node id, or with an id that has no shape in the
                        // map, are skipped.
                        if (!popularCounter.PlanInstanceId.HasValue) continue;

                        RelOperationModelController[] controllers;
                        if (!_shapesDictionary.TryGetValue(popularCounter.PlanInstanceId.Value, out controllers)) continue;
                        for (int j = 0; j < controllers.Length; j++)
                        {
                            controllers[j].UpdateStatistics(popularCounter);
                        }
                    }

                }
                finally
                {
                    _diagram.ModelService.RootModel.EndUpdate();
                    _diagram.ControllerService.EndUpdate();
                }
            }                       
        }

        /// <summary>
        /// Throws when element is null or its Data is not a ShowPlanXMLViewModel. Otherwise it
        /// rebuilds the diagram from the new state and records the history entry and tab title.
        /// </summary>
        public void ShowInfo(ProfilerHistoryElement history, IQueryProfilerElement element,
            string tabTitle)
        {
            if (element == null)
                throw new ArgumentNullException("element");
            var newFormState = element.Data as ShowPlanXMLViewModel;
            if (newFormState == null)
                throw new InvalidOperationException("Unknown the data of profiler element.");

            // Showing the same state again skips the rebuild, but only while shapes are present
            // and the live run was not canceled; either condition forces a full rebuild.
            if (newFormState == _formState && _diagram.ModelService.RootModel.Children.Count > 0 && !newFormState.Plan.LiveCanceled)
            {
                return;
            }

            _formState = newFormState;
            ProfilerResult = history;
            HeaderText = tabTitle;

            PlanProfilerResultControl_SetFormState();
        }

        #endregion

        #region Memory management

        /// <summary>
        /// For each counter, scans every root child for an OperationModel whose
        /// RelOperationViewModel has the counter's node id. It stores that shape's controller plus
        /// any unrendered chain found by CreateNonRendredShapesDictionary, which costs counters ×
        /// children checks. Dictionary.Add throws if the same node id is added twice.
        /// </summary>
        private void CreateShapesDictionary(PopularCounter[] generals, IList<IModel> children)
        {
            if (_shapesDictionary == null)
            {
                _shapesDictionary = new Dictionary<int, RelOperationModelController[]>();
            }

            for (int i = 0; i < generals.Length; i++)
            {
                PopularCounter counters = generals[i];

                for (int j = 0; j < children.Count; j++)
                {
                    OperationModel operationShape = children[j] as OperationModel;
                    if (operationShape == null) continue;
                    RelOperationViewModel rel = operationShape.BaseModel as RelOperationViewModel;
                    if (rel == null) continue;
                    // PlanInstanceId is nullable; a null id never equals NodeId, so such counters
                    // match no shape.
                    if (rel.Operation.NodeId != counters.PlanInstanceId) continue;

                    List<RelOperationModelController> controllers = new List<RelOperationModelController>();
                    // The cast relies on the factory registry mapping OperationModel to
                    // RelOperationModelController in Extra_ProfilerResultControlBase.
                    controllers.Add((RelOperationModelController)_diagram.ControllerService.GetControllerForModel(operationShape));

                    CreateNonRendredShapesDictionary(generals, operationShape, controllers);
                    _shapesDictionary.Add(rel.Operation.NodeId, controllers.ToArray());
                }
            }
        }

        /// <summary>
        /// Walks backwards from a shape through its single incoming link. The walk stops when a
        /// shape has zero or several incoming links, or reaches a shape that is not an operation
        /// model. A non-relational shape is added only when nothing links into it. A relational
        /// shape with no counter of its own is added and the walk continues. The walk stops at the
        /// first relational shape that has its own counter, because that shape gets its own
        /// dictionary entry.
        /// </summary>
        private void CreateNonRendredShapesDictionary(PopularCounter[] generals,
            OperationModel model, List<RelOperationModelController> controllers)
        {
            if (model.InLinks == null || model.InLinks.Length != 1) return;
            OperationModel inModel = model.InLinks[0].OutModel as OperationModel;
            if (inModel == null) return;
            RelOperationViewModel rel = inModel.BaseModel as RelOperationViewModel;
            if (rel == null)
            {
                if (inModel.InLinks == null || inModel.InLinks.Length == 0)
                {
                    controllers.Add((RelOperationModelController)_diagram.ControllerService.GetControllerForModel(inModel));
                }
                return;
            }

            bool flag = false;
            int nodeId = rel.Operation.NodeId;
            // Linear search of the counters for this shape's node id; a match means the shape is
            // updated through its own entry.
            for (int i = 0; i < generals.Length; i++)
            {
                if (generals[i].PlanInstanceId == nodeId)
                {
                    flag = true;
                    break;
                }
            }

            if (!flag)
            {
                controllers.Add((RelOperationModelController)_diagram.ControllerService.GetControllerForModel(inModel));
                CreateNonRendredShapesDictionary(generals, inModel, controllers);
            }
        }

        #endregion

        #region IClipboardUser

        public bool CanCopy
        {
            get
            {
                return false;
            }
        }
        public bool CanCut
        {
            get
            {
                return false;
            }
        }
        public bool CanPaste
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Takes the primary selection's model and returns the underlying plan view model for
        /// operation shapes, the link model itself for links, and null for anything else.
        /// </summary>
        public object SelectedObjects
        {
            get
            {
                IModel model = _diagram.ControllerService.SelectionService.PrimarySelection.Model;

                OperationModel operationShape = model as OperationModel;
                if (operationShape != null)
                {
                    return operationShape.BaseModel;
                }

                if (model is OperationLinkModel)
                {
                    return model;
                }

                return null;
            }
        }

        public void Copy()
        {
            throw new NotSupportedException();
        }

        public void Cut()
        {
            throw new NotSupportedException();
        }

        public void Paste()
        {
            throw new NotSupportedException();
        }

        #endregion

        #region Private members

        private void PlanProfilerResultControl_SizeChanged(object sender, EventArgs e)
        {
            PlanProfilerResultControl_ArrangeElements();
        }

        /// <summary>
        /// Order matters: the palette and draw service are refreshed before the image cache is
        /// replaced. The plan is then rebuilt so shapes pick up images from the new cache, and the
        /// root controller is refreshed last. The button face color is a fixed blue whatever the
        /// skin, and the focus pen draws 2 units on and 1 off.
        /// </summary>
        protected override void OnVisualStyleChanged(IVisualStyleService visualStyleService)
        {
            base.OnVisualStyleChanged(visualStyleService);

            // In landscape view the one-pixel padding set by ShowsLandscapeView shows this
            // splitter color as a frame.
            if (ShowsLandscapeView)
            {
                BackColor = visualStyleService.GetColor(SkinColors.ControlSplitter);
            }

            _diagram.ViewService.Palette.ButtonFaceColor = Color.FromArgb(40, 100, 230);
            _diagram.ViewService.Palette.BackgroundFocusPen.Color = visualStyleService.GetColor(SkinColors.DesignBackgroundWeak);
            _diagram.ViewService.Palette.FocusPen.Color = visualStyleService.GetColor(SkinColors.DesignBackground);
            _diagram.ViewService.Palette.FocusPen.DashPattern = new float[] { 2, 1 };

            ProfilerResultControlPlan_DiagramService drawService = _diagram.ViewService.GetService<ProfilerResultControlPlan_DiagramService>();
            drawService.Refresh(visualStyleService);

            // The old cache is disposed before a fresh one is created, and the rebuild below draws
            // from the new cache.
            if (_imageCache != null)
            {
                _imageCache.Dispose();
            }
            _imageCache = new PlanImageCache();

            if (_formState != null)
            {
                PlanProfilerResultControl_SetFormState();
            }
            
            _diagram.ControllerService.RootController.Refresh();
        }

        #endregion

        #region Person diagram settings

        /// <summary>
        /// Looks up an action instance by type in the diagram's action service.
        /// </summary>
        private Devart.Diagram.Action ProfilerResultControlPlan_GetAction(Type actionType)
        {
            ActionService actionContainer = _diagram.ControllerService.InteractionService.ActionService;
            Devart.Diagram.Action action = actionContainer.GetAction(actionType);
            return action;
        }

        #endregion

        #region Creating display

        /// <summary>
        /// Creates the diagram and wires its services, actions, mouse and print events, controller
        /// factories and layout router. It then hosts the diagram control inside this control and
        /// adds the cost label and best-fit button on top of it. The root model must be assigned
        /// before InitializeProfilerPage, which configures it and registers the draw service
        /// fetched further down.
        /// </summary>
        private void Extra_ProfilerResultControlBase()
        {
            _diagram = new Devart.Diagram.Diagram("DevartProfilerDiagram1.0");

            // Mouse-wheel zoom is turned off.
            _diagram.ViewService.Options.ViewOptions.WheelScale = false;

            ControllerService controllerService = _diagram.ControllerService;
            // Registers the profiler control as a controller service so diagram controllers can
            // look it up by type.
            controllerService.AddService(typeof(QueryProfiler.SqlProfilerControl), _profiler);

            ActionCollection actionTypes = Devart.Diagram.Diagram.GetDefaultActionTypes();
            // The default action set is extended with image export and full-text display.
            actionTypes.Add(typeof(ExportToImageAction));
            actionTypes.Add(typeof(ShowFullTextAction));
            controllerService.InteractionService.ActionService.ActionTypes = actionTypes;
            
            DiagramControl diagramControl = controllerService.ViewService.DrawService.DiagramControl;
            diagramControl.SetScrollBars(null, null);
            _diagram.ViewService.DrawService.DiagramControl.MouseLeave += PlanProfilerResultControl_DiagramControl_MouseLeave;
            _diagram.ViewService.DrawService.MouseMove += PlanProfilerResultControl_Diagram_MouseMove;           

            _diagram.ViewService.DrawService.MouseUp += PlanProfilerResultControl_Diagram_MouseUp;

            controllerService.InteractionService.RegisterKeyboardHandler(new ProfilerDiagramKeyboardHandler(_diagram.ControllerService));

            // The lock producer becomes the active producer;
            // PlanProfilerResultControl_Diagram_MouseMove checks for its LockListener to hide
            // hints.
            controllerService.InteractionService.ProducerService.SetActiveProducer(new ProfilerResultControl_LockProducer(controllerService));

            _diagram.PrintService.PageMacroResolve += PlanProfilerResultControl_PrintService_PageMacroResolve;

            _diagram.ControllerService.InteractionService.ViewPortService.ViewPortChanged += PlanProfilerResultControl_ViewPort_ViewPortChanged_BestFit;

            // Maps the plan model types to profiler controllers; later code casts controllers to
            // RelOperationModelController and ProfilerRootModelController on the strength of these
            // entries.
            ControllerFactoryRegistry registry = Devart.Diagram.Diagram.GetDefaultControllerFactoryRegistry();
            registry[typeof(PlanRootModel)] = typeof(ProfilerRootModelController);
            registry.Add(typeof(OperationModel), typeof(RelOperationModelController));
            registry.Add(typeof(OperationLinkModel), typeof(OperationLinkModelController));
            registry.Add(typeof(OperationLinkCommentModel), typeof(OperationLinkCommentModelController));
            registry.Add(typeof(OperationTextCommentModel), typeof(OperationTextCommentModelController));
            _diagram.ControllerFactoryRegistry = registry;
            
            _diagram.ViewService.DrawService.DiagramControl.Dock = DockStyle.Fill;

            _diagram.ViewService.DrawService.DiagramControl.Parent = this;

            // Links are routed with the angle routing algorithm.
            controllerService.LayoutService.Router.ActivateRouteAlgorithm<AngleRouteAlgorithm>();

            _diagram.ModelService.RootModel = new PlanRootModel();

            InitializeProfilerPage();

            _overviewAddIn = new AutoHideableOverviewAddIn();
            _diagram.RegisterAddIn(_overviewAddIn);

            // Available only because InitializeProfilerPage registered this service just above.
            ProfilerResultControlPlan_DiagramService diagramService = 
                _diagram.ViewService.GetService<ProfilerResultControlPlan_DiagramService>();

            // The label is a child of the diagram control at (1,1), so it floats over the drawing;
            // layout is suspended while its properties are set.
            _lblQueryCost = new LabelControl();
            _lblQueryCost.SuspendLayout();

            _lblQueryCost.AllowHtmlString = true;
            _lblQueryCost.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            _lblQueryCost.BackColor = diagramService.BackColor;
            _lblQueryCost.ForeColor = diagramService.ForeColor;
            _lblQueryCost.Font = VisualStyleConstants.FontUI;
            _lblQueryCost.Location = new Point(1, 1);
            _lblQueryCost.Anchor = (AnchorStyles.Top | AnchorStyles.Left);
            _lblQueryCost.ToolTip = MsSqlProfilerSR.QueryPlanCostTooltip;
            _lblQueryCost.Padding = new Padding(3, 1, 3, 1);

            _diagram.ViewService.DrawService.DiagramControl.Controls.Add(_lblQueryCost);
            _lblQueryCost.BringToFront();

            // A 28 by 28 button, hidden until the view port moves and unable to take focus, so
            // clicking it leaves keyboard focus on the diagram;
            // PlanProfilerResultControl_ArrangeElements sets its position.
            _bestFitButton = new SimpleButton();
            _bestFitButton.Size = new Size(28, 28);
            _bestFitButton.ImageList = ServiceManager.Images.ImageList;
            _bestFitButton.ToolTip = DiagrammingSR.BestFitCmdToolTip;
            _bestFitButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            _bestFitButton.ImageIndex = ServiceManager.Images.GetImageIndex(3602);
            _bestFitButton.Click += PlanProfilerResultControl_BestFitButton_Click;
            _bestFitButton.AllowFocus = false;
            _bestFitButton.Visible = false;
            
            _diagram.ViewService.DrawService.DiagramControl.Controls.Add(_bestFitButton);
            _bestFitButton.BringToFront();
        }

        /// <summary>
        /// Turns off grid, snapping and shadows, registers the tooltip, menu and draw services, and
        /// copies page and print options from the ProfilerPageSettings option group.
        /// </summary>
        private void InitializeProfilerPage()
        {
            _diagram.ModelService.RootModel.GridEnabled = false;

            _diagram.Options.ViewOptions.EnableGridSnap = false;
            _diagram.Options.ViewOptions.EnableShadows = false;

            ProfilerResultControl_ControllerDiagramService controller = new ProfilerResultControl_ControllerDiagramService();
            controller.ShowingTooltip += PlanProfilerResultControl_ControllerDiagramService_ShowingTooltip;

            _diagram.ControllerService.AddService(typeof(ProfilerResultControl_ControllerDiagramService), controller);
            _diagram.ControllerService.AddService(typeof(ProfilerResultControl_MenuService), new ProfilerResultControl_MenuService(_diagram));
            _diagram.ViewService.AddService(typeof(ProfilerResultControlPlan_DiagramService), new ProfilerResultControlPlan_DiagramService());
            
            IOptionGroup options = ServiceManager.Options.GetOptionGroup("ProfilerPageSettings");

            ProfilerResultControl_DataBindService_SetOptions(options as DiagrammingOptionsGroup);
        }

        /// <summary>
        /// An AutoPopDelay of int.MaxValue keeps a hint open until the mouse handlers hide it or
        /// the user clicks.
        /// </summary>
        private void InitializeToolTipLogic()
        {
            _toolTipController = new ProfilerToolTipController();
            _superToolTip = new ProfilerSuperToolTip();

            _toolTipController.SetSuperTip(this, _superToolTip);
            _toolTipController.CloseOnClick = DefaultBoolean.True;
            _toolTipController.AutoPopDelay = int.MaxValue;
        }
        
        #endregion

        #region Private methods

        /// <summary>
        /// Places the button 1 pixel inside the diagram control's top-right corner; for a control
        /// 800 pixels wide the button sits at x = 800 - 28 - 1 = 771.
        /// </summary>
        private void PlanProfilerResultControl_ArrangeElements()
        {
            _bestFitButton.Location = new Point(
                _diagram.ViewService.DrawService.DiagramControl.Width - _bestFitButton.Width - 1, 1);
        }

        /// <summary>
        /// Clearing the node-id map forces UpdatePlanStatistic to rebuild it against the new
        /// shapes; children are removed from index 0 until the root model is empty.
        /// </summary>
        private void PlanProfilerResultControl_ClearModelService()
        {
            if (_shapesDictionary != null)
            {
                _shapesDictionary.Clear();
            }

            while (_diagram.ModelService.RootModel.Children.Count > 0)
            {
                _diagram.ModelService.RootModel.RemoveChild(_diagram.ModelService.RootModel.Children[0], true);
            }
        }

        /// <summary>
        /// Resets _hintShown, so later mouse moves and leaves skip hiding and the next tooltip
        /// request starts a fresh hint.
        /// </summary>
        private void PlanProfilerResultControl_HidePlanHint()
        {
            _hintShown = false;
            _toolTipController.HideHint();
            _toolTipController.ShowHint(new ToolTipControlInfo());
        }
        
        /// <summary>
        /// Requires _formState and SelectedPlan to be non-null. Inside one batched update it clears
        /// the model, builds and places shapes, sets SizeMultiplier and the cost label, and
        /// refreshes the menu. After the updates end it lays out link comments and moves the view
        /// port to the starting location.
        /// </summary>
        private void PlanProfilerResultControl_SetFormState()
        {
            _diagram.ModelService.RootModel.BeginUpdate(null);
            _diagram.ControllerService.BeginUpdate();

            try
            {
                // Removing all elements
                PlanProfilerResultControl_ClearModelService();

                PlanLayoutBuilder builder = new PlanLayoutBuilder(_imageCache);
                builder.HasLiveStatistics = _formState.Plan.HasLiveStatistics;
                builder.LiveCanceled = _formState.Plan.LiveCanceled;
                builder.Live = IsExecutionPlanLive;
                builder.Build(SelectedPlan, _diagram.ModelService.RootModel);

                // A layout height of 520.0 gives 550.
                SizeMultiplier = (int)builder.DiagramHeight + 30;

                _lblQueryCost.Text = string.Format("{0}: <b>{1}</b>", MsSqlProfilerSR.EstCost,
                    SelectedPlan.EstimatedTotalCost.ToString("R", CultureInfo.InvariantCulture));
                ProfilerResultControl_MenuService menuService = _diagram.ControllerService.GetService<ProfilerResultControl_MenuService>();
                menuService.UpdateMenu();
            }
            finally
            {
                _diagram.ModelService.RootModel.EndUpdate();
                _diagram.ControllerService.EndUpdate();
                ((ProfilerRootModelController)_diagram.ControllerService.RootController).LayoutLinkComments();

                var workArea = _diagram.ControllerService.RootController.WorkArea;
                // For a work area whose top-left is (15, 30), the starting view port is (0, 0).
                _initialViewPortLocation = new PointD(workArea.Left - 15f, workArea.Top - 30f);
                _diagram.ControllerService.InteractionService.ViewPortService.SetLocation(_initialViewPortLocation);
            }
        }

        /// <summary>
        /// A null or non-diagramming group leaves the diagram's options untouched; otherwise the
        /// diagram receives Clone copies of the page and print options.
        /// </summary>
        private void ProfilerResultControl_DataBindService_SetOptions(DiagrammingOptionsGroup group)
        {
            if (group != null)
            {
                _diagram.Options.PageOptions = (PageOptions)group.PageOptions.Clone();
                _diagram.Options.PrintOptions = (PrintOptions)group.PrintOptions.Clone();
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Restores scale 1 and the starting view port location. The flag makes the view port
        /// handler return early during both changes, and the finally block hides the button even if
        /// a change throws.
        /// </summary>
        private void PlanProfilerResultControl_BestFitButton_Click(object sender, EventArgs e)
        {
            _bestFitButtonClick = true;
            try
            {
                _diagram.ControllerService.InteractionService.ViewPortService.SetScale(1.0f);
                _diagram.ControllerService.InteractionService.ViewPortService.SetLocation(_initialViewPortLocation);
            }
            finally
            {
                _bestFitButtonClick = false;
                _bestFitButton.Visible = false;
            }
        }

        /// <summary>
        /// Leaving the diagram control closes any open hint.
        /// </summary>
        private void PlanProfilerResultControl_DiagramControl_MouseLeave(object sender, EventArgs e)
        {
            if (_hintShown) PlanProfilerResultControl_HidePlanHint();
        }

        /// <summary>
        /// An open hint is closed when the pointer reaches empty diagram space or a lock
        /// interaction is in progress.
        /// </summary>
        private void PlanProfilerResultControl_Diagram_MouseMove(object sender, DiagramMouseEventArgs e)
        {
            if (_hintShown)
            {
                if (e.Shape is RootShape ||
                    _diagram.ViewService.DrawService.InteractionListener is ProfilerResultControl_LockProducer.LockListener)
                {
                    PlanProfilerResultControl_HidePlanHint();
                }
            }
        }

        /// <summary>
        /// Only the right button opens the context menu. The control takes focus and closes any
        /// hint first, and the menu opens at the screen cursor position with the diagram as
        /// context.
        /// </summary>
        private void PlanProfilerResultControl_Diagram_MouseUp(object sender, DiagramMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }

            Focus();
            PlanProfilerResultControl_HidePlanHint();

            Point pos = Cursor.Position;
            
            ServiceManager.CommandBars.ShowPopup(pos, new object[] { _diagram }, _cmdTargetHandler);
        }

        /// <summary>
        /// Only changes to the ProfilerPageSettings group are copied into the diagram.
        /// </summary>
        private void Options_OptionsChanged(object sender, OptionsChangedEventArgs e)
        {
            if (e.OptionGroupId == "ProfilerPageSettings")
            {
                ProfilerResultControl_DataBindService_SetOptions(e.OptionGroup as DiagrammingOptionsGroup);
            }
        }

        /// <summary>
        /// Ignored while the profiler popup menu is open. Operation shapes are hinted by their plan
        /// view model and other shapes by their own model. Hovering the object already hinted keeps
        /// that hint, and a different object replaces it. A new hint appears after 500 ms only when
        /// PlanHintsUtils can build one for the object.
        /// </summary>
        private void PlanProfilerResultControl_ControllerDiagramService_ShowingTooltip(object sender, ShowingTooltipEventArgs e)
        {
            bool active = ServiceManager.CommandBars.IsCommandBarVisible("PopupQueryProfiler");
            if (active)
            {
                return;
            }

            OperationModel operationModel = e.Model as OperationModel;

            object obj = operationModel == null ? e.Model : operationModel.BaseModel;

            if (_hintShown)
            {
                if (_toolTipController.ActiveObject.Equals(obj)) return;
                PlanProfilerResultControl_HidePlanHint();
            }

            if (PlanHintsUtils.CanBuildToolTip(obj))
            {
                ToolTipControlInfo info = new ToolTipControlInfo();
                info.ToolTipType = ToolTipType.SuperTip;
                info.ToolTipLocation = ToolTipLocation.RightBottom;
                info.Interval = 500;
                info.SuperTip = _superToolTip;
                info.Object = obj;

                // The flag is set before the tooltip content is built, so mouse handlers treat the
                // hint as open from here on.
                _hintShown = true;
                PlanHintsUtils.BuildToolTip(obj, _superToolTip);

                _toolTipController.ShowHint(info);
            }
        }

        /// <summary>
        /// Returns early during a best-fit reset and while the button is already visible, so once
        /// shown it stays until clicked. Otherwise it re-pins the button and shows it when the
        /// scale differs from 1 or the location has moved.
        /// </summary>
        private void PlanProfilerResultControl_ViewPort_ViewPortChanged_BestFit(object sender, EventArgs e)
        {
            if (_bestFitButton == null) return;
            if (_bestFitButtonClick || _bestFitButton.Visible)
            {
                return;
            }

            PlanProfilerResultControl_ArrangeElements();
                
            var zoomed = _diagram.ControllerService.InteractionService.ViewPortService.ViewPort.Scale != 1.0f;

            PointD p = _diagram.ControllerService.InteractionService.ViewPortService.ViewPort.Location;
            // Coordinates are truncated to whole units before comparing, so drifting from 14.2 to
            // 14.7 does not count as a move.
            var moved = ((int) p.XValue != (int) _initialViewPortLocation.XValue ||
                         (int) p.YValue != (int)_initialViewPortLocation.YValue);

            _bestFitButton.Visible = zoomed | moved;
        }

        /// <summary>
        /// Page macros in print headers and footers are resolved by the shared diagramming utility
        /// for this diagram.
        /// </summary>
        private void PlanProfilerResultControl_PrintService_PageMacroResolve(object sender, PageMacroResolveEventArgs e)
        {
            Devart.SytaTor.Diagramming.Utils.PrintServicePageMacroResolve(sender, _diagram, e);
        }
        
        #endregion

        #region Plan layout

        /// <summary>
        /// Lays a plan tree out on a grid, with the root at the left, each child level one column
        /// further right, and siblings stacked downward. Cells are tracked by location string, and
        /// a null entry marks a reserved cell. Build scales RowHeight and ColumnWidth every time it
        /// runs with live statistics, so each builder serves a single layout, as
        /// PlanProfilerResultControl_SetFormState uses it.
        /// </summary>
        private class PlanLayoutBuilder
        {
            /// <summary>
            /// Key is a location's ToString(); the value is the shape there, or null for a cell
            /// reserved by PlaceModel. ContainsKey treats both as occupied.
            /// </summary>
            private readonly Dictionary<string, LinkableModelBase> _cells;
            /// <summary>
            /// For each node, how many nodes follow it along its branch; filled by
            /// CollectBranchLengths.
            /// </summary>
            private Dictionary<AbstractCellTreeListData, int> _branchLengths;
            private double _totalCost;
            private double _totalSubtreeCost;
            private readonly PlanImageCache _imageCache;
            private int _rowHeight;
            private int _columnWidth;
            private int _nodeSize;
            private double _diagramHeight;
            private double _diagramWidth;
            private bool _hasLiveStatistics;
            private bool _liveCanceled;
            private bool _live;

            /// <summary>
            /// Default geometry is 48-unit square shapes, 104-unit rows and 96-unit columns.
            /// </summary>
            public PlanLayoutBuilder(PlanImageCache imageCache)
            {
                _cells = new Dictionary<string, LinkableModelBase>();
                _imageCache = imageCache;
                NodeSize = 48;
                RowHeight = 104;
                ColumnWidth = 96;
            }

            public int RowHeight
            {
                get { return _rowHeight; }
                set { _rowHeight = value; }
            }

            public int ColumnWidth
            {
                get { return _columnWidth; }
                set { _columnWidth = value; }
            }

            public int NodeSize
            {
                get { return _nodeSize; }
                set { _nodeSize = value; }
            }

            public double DiagramHeight
            {
                get { return _diagramHeight; }
                private set { _diagramHeight = value; }
            }

            public double DiagramWidth
            {
                get { return _diagramWidth; }
                private set { _diagramWidth = value; }
            }

            public bool HasLiveStatistics
            {
                get { return _hasLiveStatistics; }
                set { _hasLiveStatistics = value; }
            }

            public bool LiveCanceled
            {
                get { return _liveCanceled; }
                set { _liveCanceled = value; }
            }

            public bool Live
            {
                get { return _live; }
                set { _live = value; }
            }

            /// <summary>
            /// With live statistics, rows and columns grow by 30 percent, rounded up: 104 becomes
            /// 136 and 96 becomes 125. Cost totals and branch lengths are computed before any shape
            /// is created because placement and shape data depend on them. The final pass re-spaces
            /// the columns.
            /// </summary>
            public void Build(StatementViewModel plan, IRootModel rootModel)
            {
                if (HasLiveStatistics)
                {
                    RowHeight = (int)Math.Ceiling(RowHeight * 1.3);
                    ColumnWidth = (int)Math.Ceiling(ColumnWidth * 1.3);
                }

                ProfilerUtils.GetCostTotals(plan, out _totalCost, out _totalSubtreeCost);
                _branchLengths = new Dictionary<AbstractCellTreeListData, int>();
                CollectBranchLengths(plan, null, _branchLengths, true);
                CreateRootNode(plan, rootModel);
                ArrangeColumns();
            }

            /// <summary>
            /// The root goes to (15, 45) when live statistics exist or the live run was canceled,
            /// otherwise to (15, 30). A child goes one column right of its parent at the given top.
            /// If that cell is taken, rows further down are tried until one is free and the child's
            /// branch also fits to the right.
            /// </summary>
            private void PlaceModel(OperationModel parent, OperationModel model, double top)
            {
                PointD location = new PointD(15d, HasLiveStatistics || LiveCanceled ? 45 : 30);

                if (parent != null)
                {
                    double left = parent.Location.XValue + ColumnWidth;
                    location = new PointD(left, top);

                    if (_cells.ContainsKey(location.ToString()))
                    {
                        int row = 0;
                        bool free = false;
                        bool blocked = false;

                        // A row is accepted when its cell is free and the next branchLength cells
                        // to the right are empty. For example, with a parent at x = 15 and a taken
                        // cell at (111, 30), the loop tries (111, 134); with a branch length of 2
                        // it also checks (207, 134) and (303, 134).
                        while (!free | blocked)
                        {
                            row++;
                            location = new PointD(parent.Location.XValue + ColumnWidth, top + RowHeight * row);
                            free = !_cells.ContainsKey(location.ToString());

                            int branchLength = 0;
                            if (_branchLengths.TryGetValue(model.BaseModel, out branchLength) && branchLength > 0)
                            {
                                for (int column = 2; column < branchLength + 2; column++)
                                {
                                    PointD next = new PointD(parent.Location.XValue + ColumnWidth * column, top + RowHeight * row);
                                    blocked = _cells.ContainsKey(next.ToString());
                                    if (blocked)
                                    {
                                        break;
                                    }
                                }
                            }
                        }

                        // Rows between the original top and the accepted row, in the child's
                        // column, are set to null so later siblings start below this child.
                        for (int i = 1; i < row; i++)
                        {
                            PointD reserved = new PointD(parent.Location.XValue + ColumnWidth, top + RowHeight * i);
                            _cells[reserved.ToString()] = null;
                        }
                    }
                }

                model.Location = location;
                _cells[model.Location.ToString()] = model;
            }

            /// <summary>
            /// Computes DiagramHeight as the lowest shape bottom plus one row, so a 48-high shape
            /// at y = 238 with 104-unit rows gives 390. Shapes are then grouped by x. The first
            /// column keeps its positions and adds NodeSize to the width. Each later column is
            /// centered in a band NodeSize + 2 × ColumnWidth wide that starts at the running width,
            /// which then grows by NodeSize + ColumnWidth.
            /// </summary>
            private void ArrangeColumns()
            {
                Dictionary<double, List<LinkableModelBase>> columns = new Dictionary<double, List<LinkableModelBase>>();
                DiagramHeight = 0d;

                foreach (OperationModel model in _cells.Values)
                {
                    if (model == null)
                    {
                        continue;
                    }

                    double bottom = model.Location.YValue + model.Size.HeightValue + RowHeight;
                    if (DiagramHeight < bottom)
                    {
                        DiagramHeight = bottom;
                    }

                    double x = model.Location.XValue;
                    if (!columns.ContainsKey(x))
                    {
                        columns[x] = new List<LinkableModelBase>();
                    }
                    columns[x].Add(model);
                }

                int index = 0;
                DiagramWidth = 0d;
                foreach (KeyValuePair<double, List<LinkableModelBase>> column in columns)
                {
                    if (index == 0 || index == columns.Count)
                    {
                        index++;
                        DiagramWidth = DiagramWidth + NodeSize;
                    }
                    else
                    {
                        // With default sizes the band is 240 wide, so a 48-wide shape in the
                        // second column lands at 48 + 120 - 24 = 144 and the width becomes 192.
                        double width = NodeSize + ColumnWidth * 2;
                        foreach (LinkableModelBase model in column.Value)
                        {
                            model.Location = new PointD(DiagramWidth + width / 2d - model.Size.WidthValue / 2d, model.Location.YValue);
                        }
                        DiagramWidth = DiagramWidth + (NodeSize + ColumnWidth);
                        index++;
                    }
                }
            }

            /// <summary>
            /// Places the root, builds its subtree depth-first, and links the root to each direct
            /// child after that child's subtree exists.
            /// </summary>
            private void CreateRootNode(AbstractCellTreeListData node, IRootModel rootModel)
            {
                ProfilerUtils.ApplyCostTotals(node, _totalCost, _totalSubtreeCost);
                OperationModel rootOperation = CreateOperationModel(node, rootModel, true);
                PlaceModel(null, rootOperation, 0d);

                foreach (OperationModel child in CreateChildren(node.Children, rootOperation, rootModel))
                {
                    rootModel.AddChild(new OperationLinkModel(rootOperation, child, Live));
                }
            }

            /// <summary>
            /// Null or empty child lists yield an empty list. Each sibling starts its search at the
            /// previous sibling's y, and a sibling's whole subtree is placed before the next
            /// sibling, so later siblings may find cells taken and move further down.
            /// </summary>
            private List<OperationModel> CreateChildren(IList<AbstractCellTreeListData> nodes, OperationModel parent, IRootModel rootModel)
            {
                if (nodes == null || nodes.Count == 0)
                {
                    return new List<OperationModel>(0);
                }

                List<OperationModel> result = new List<OperationModel>();
                double top = parent.Location.YValue;

                for (int i = 0; i < nodes.Count; i++)
                {
                    AbstractCellTreeListData node = nodes[i];
                    ProfilerUtils.ApplyCostTotals(node, _totalCost, _totalSubtreeCost);

                    OperationModel operation = CreateOperationModel(node, rootModel, false);
                    PlaceModel(parent, operation, top);
                    top = operation.Location.YValue;
                    result.Add(operation);

                    foreach (OperationModel child in CreateChildren(node.Children, operation, rootModel))
                    {
                        rootModel.AddChild(new OperationLinkModel(operation, child, Live));
                    }
                }

                return result;
            }

            /// <summary>
            /// Adds the square shape and all of its comment models to the root model; the shape's
            /// image comes from the cache by the node's image index.
            /// </summary>
            private OperationModel CreateOperationModel(AbstractCellTreeListData node, IRootModel rootModel, bool isRoot)
            {
                OperationModel operation = new OperationModel(node, isRoot, HasLiveStatistics, LiveCanceled);
                operation.Size = new SizeD(NodeSize, NodeSize);
                operation.Image = _imageCache.GetImage(node.ImageIndex);
                rootModel.AddChild(operation);

                foreach (CommentModel comment in operation.GetComments())
                {
                    rootModel.AddChild(comment);
                }

                return operation;
            }

            /// <summary>
            /// A branch follows first children. A first child joins its parent's queue, and any
            /// later child starts a new one. When the call that started a queue finishes, each node
            /// is stored with the number of nodes still behind it. For root A with children B and
            /// C, where B has child D, this gives A = 2, B = 1, D = 0 and C = 0.
            /// </summary>
            private void CollectBranchLengths(AbstractCellTreeListData node, Queue<AbstractCellTreeListData> branch,
                Dictionary<AbstractCellTreeListData, int> lengths, bool startsBranch)
            {
                if (startsBranch)
                {
                    branch = new Queue<AbstractCellTreeListData>();
                }

                branch.Enqueue(node);
                try
                {
                    IList<AbstractCellTreeListData> children = node.Children;
                    // A leaf with no child list still reaches the finally block, so a queue it
                    // started is recorded.
                    if (children == null)
                    {
                        return;
                    }

                    for (int i = 0; i < children.Count; i++)
                    {
                        CollectBranchLengths(children[i], branch, lengths, i > 0);
                    }
                }
                finally
                {
                    while (startsBranch && branch.Count > 0)
                    {
                        lengths[branch.Dequeue()] = branch.Count;
                    }
                }
            }
        }

        #endregion

        #region Scroll bars

        /// <summary>
        /// Adapts the DevExpress horizontal scroll bar to IScrollBar by forwarding each explicit
        /// interface member to the base control.
        /// </summary>
        private class PlanHScrollBar : DevExpress.XtraEditors.HScrollBar, IScrollBar
        {
            public Control Control
            {
                get
                {
                    return this;
                }
            }

            event System.Windows.Forms.ScrollEventHandler IScrollBar.Scroll
            {
                add
                {
                    base.Scroll += value;
                }
                remove
                {
                    base.Scroll -= value;
                }
            }

            int IScrollBar.Minimum
            {
                set
                {
                    base.Minimum = value;
                }
            }

            int IScrollBar.Maximum
            {
                set
                {
                    base.Maximum = value;
                }
            }

            int IScrollBar.Value
            {
                set
                {
                    base.Value = value;
                }
            }

            int IScrollBar.LargeChange
            {
                set
                {
                    base.LargeChange = value;
                }
            }

            bool IScrollBar.Enabled
            {
                get
                {
                    return Enabled;
                }
                set
                {
                    Enabled = value;
                }
            }
        }

        /// <summary>
        /// Vertical counterpart of PlanHScrollBar, forwarding the same IScrollBar members to the
        /// DevExpress vertical scroll bar.
        /// </summary>
        private class PlanVScrollBar : DevExpress.XtraEditors.VScrollBar, IScrollBar
        {
            public Control Control
            {
                get
                {
                    return this;
                }
            }

            event System.Windows.Forms.ScrollEventHandler IScrollBar.Scroll
            {
                add
                {
                    base.Scroll += value;
                }
                remove
                {
                    base.Scroll -= value;
                }
            }

            int IScrollBar.Minimum
            {
                set
                {
                    base.Minimum = value;
                }
            }

            int IScrollBar.Maximum
            {
                set
                {
                    base.Maximum = value;
                }
            }

            int IScrollBar.Value
            {
                set
                {
                    base.Value = value;
                }
            }

            int IScrollBar.LargeChange
            {
                set
                {
                    base.LargeChange = value;
                }
            }

            bool IScrollBar.Enabled
            {
                get
                {
                    return Enabled;
                }
                set
                {
                    Enabled = value;
                }
            }
        }

        #endregion
    }
}
