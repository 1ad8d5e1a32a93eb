using Devart.ComponentModel;
using Devart.SytaTor.SqlServer.Profiler.Models;
using Devart.Diagram;
using Devart.Shell;
using System;
using System.Linq;

namespace Devart.SytaTor.SqlServer.Profiler
{
    /// <summary>
    /// Represents a service that manages the lines' widths of the query diagram.
    /// </summary>
    internal class CostTypeStateProvider
    {
        /// <summary>
        /// Stores the diagram.
        /// </summary>
        private Devart.Diagram.Diagram diagram;

        /// <summary>
        /// Stores a current cost type.
        /// </summary>
        private CostTypeState costTypeState;

        /// <summary>
        /// Stores a current line width.
        /// </summary>
        private LineWidthTypeState lineWidthTypeState;

        /// <summary>
        /// Initializes a new <see cref="CostTypeStateProvider"/> class instance with the specified diagram.
        /// </summary>
        /// <param name="diagram">A diagram instance.</param>
        public CostTypeStateProvider(Devart.Diagram.Diagram diagram)
        {
            // A null diagram is rejected at construction because every state change walks its
            // model and redraws it.
            Argument.VerifyNotNull(diagram, "diagram");

            this.diagram = diagram;
            // These defaults are stored without raising events; UpdateState must be called to push
            // them to the links and to subscribers.
            this.costTypeState = CostTypeState.CostOperator;
            this.lineWidthTypeState = LineWidthTypeState.LineWidthRows;
        }

        /// <summary>
        /// Gets a current cost type.
        /// </summary>
        public CostTypeState CostTypeState
        {
            get
            {
                return this.costTypeState;
            }
            set
            {
                // Assigning the current value again raises no event; use UpdateState to force a
                // notification.
                if (this.costTypeState != value)
                {
                    this.DoOperatorCostTypeStateChanged(value);
                }
            }
        }

        /// <summary>
        /// Gets a current line width type.
        /// </summary>
        public LineWidthTypeState LineWidthTypeState
        {
            get
            {
                return this.lineWidthTypeState;
            }
            set
            {
                if (this.lineWidthTypeState != value)
                {
                    this.DoLineWidthTypeStateChanged(value);
                }
            }
        }

        /// <summary>
        /// Occurs when cost type state changed.
        /// </summary>
        public event EventHandler<EventArgs<CostTypeState>> CostTypeStateChanged;

        /// <summary>
        /// Occurs when line width type state changed.
        /// </summary>
        public event EventHandler<EventArgs<LineWidthTypeState>> LineWidthTypeStateChanged;

        /// <summary>
        /// Sends a notification about changes of the cost type state.
        /// </summary>
        public void UpdateState()
        {
            // Replays both current states so that links added after the last change receive the
            // current width and subscribers resynchronize.
            this.DoOperatorCostTypeStateChanged(this.costTypeState);
            this.DoLineWidthTypeStateChanged(this.lineWidthTypeState);
        }

        /// <summary>
        /// Performs a line widths calculations.
        /// </summary>
        /// <param name="value">The specified line width type.</param>
        private void DoLineWidthTypeStateChanged(LineWidthTypeState value)
        {
            this.lineWidthTypeState = value;

            // Toggle operators line widths
            foreach (OperationLinkModel operLink in this.diagram.ModelService.RootModel.Children.OfType<OperationLinkModel>().ToList())
            {
                operLink.LineWidthState = this.lineWidthTypeState;
            }

            if (this.LineWidthTypeStateChanged != null)
            {
                // Subscribers are notified after every link has its new width, and the diagram is
                // redrawn only after they have run.
                this.LineWidthTypeStateChanged(this, new EventArgs<LineWidthTypeState>(this.lineWidthTypeState));
            }

            // Without this redraw the new line widths would not appear until the next repaint.
            this.diagram.ViewService.DrawService.Update();
        }

        /// <summary>
        /// Changes the cost type state to specified.
        /// </summary>
        /// <param name="value">The specified cost type state.</param>
        private void DoOperatorCostTypeStateChanged(CostTypeState value)
        {
            // Unlike the line width change, this neither touches the links nor redraws the
            // diagram; subscribers must do any visual update.
            this.costTypeState = value;
            if (this.CostTypeStateChanged != null)
            {
                this.CostTypeStateChanged(this, new EventArgs<CostTypeState>(this.costTypeState));
            }
        }
    }
}
