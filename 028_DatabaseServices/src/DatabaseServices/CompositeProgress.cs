/*
 * Splits one progress range among weighted child trackers and merges their reports into a single
 * stream of parent events. CreateChild hands out ChildProgress objects whose weights may total at
 * most 1.0. Each child forwards its value, messages, start and finish to the parent's internal On*
 * methods. The parent remembers the child now reporting and a factor, the summed weights of the
 * children created before it, and maps each report to StartValue plus that child's share of
 * MaxValue. The first child to start raises ProgressStarted, later starts raise MessageChanged,
 * and only the finish of the last-created child raises ProgressFinished.
 */
using Devart.SytaTor;
using Devart.SytaTor.Repository;
using Devart.Shell;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace DatabaseServices
{
	/* A ServerReader progress tracker able to combine composite operations into a single progress change. */
    class CompositeProgress : IProgress
    {
        public CompositeProgress()
        {
            CancellationToken = default(CancellationToken);
            // No handler can be attached while the constructor runs, so this set raises no event.
            CurrentValue = 0;
        }

        /// Gets or sets the cancellation token for the current progress.
        public CancellationToken CancellationToken
        {
            get
            {
                return cancellationToken;
            }
            set
            {
                cancellationToken = value;
            }
        }

        /// Gets or sets a value that represents the progress value.
        public int CurrentValue 
        {
            get
            {
                return currentValue;
            }
            set
            {
                currentValue = value;
                // Raised on every set, even when the value has not changed.
                TriggerProgressChanged();
            }
        }

        public int MaxValue {
            get {
                return maxValue;
            }
            set {
                maxValue = value;
                // Pushes the new maximum into every existing child; children created later copy it
                // in CreateChild.
                candidates.ForEach(delegate(CompositeProgress.ChildProgress candidate)
				{
					candidate.SetMaximumValue(maxValue);
				});
            }
        }

        public int StartValue {
            get {
                return startValue;
            }
            set {
                startValue = value;
                // Same propagation as MaxValue; children created later copy the start value on
                // creation.
                candidates.ForEach(delegate(CompositeProgress.ChildProgress candidate)
				{
					candidate.SetStartValue(startValue);
				});
            }
        }

        /// <summary>
        /// Called from OnFinishProgress only when the last-created child finishes, but callers may
        /// also invoke it directly.
        /// </summary>
        public void FinishProgress()
        {
            if (ProgressFinished != null)
            {
                ProgressFinished(this, EventArgs.Empty);
            }
        }

        public void SetMessage(string message)
        {
            if (MessageChanged != null)
            {
                MessageChanged(this, new EventArgs<string>(message));
            }
        }

        public void SetMessage(Exception message)
        {
            if (MessageChanged != null)
            {
                MessageChanged(this, new EventArgs<string>(message.Message));
            }
        }

        public void StartProgress(string message)
        {
            if (ProgressStarted != null)
            {
                ProgressStarted(this, new EventArgs<string>(message));
            }
        }

        private void TriggerProgressChanged()
        {
            if (ProgressChanged != null)
            {
                // currentSender is set only by child start or progress, so setting CurrentValue
                // directly before any child has reported leaves no message to pass.
                ProgressChanged(this, new ProgressEventArgs(currentValue, currentSender != null ? currentSender.GetMessage() : null));
            }
        }

        private void CalculateCurrent(CompositeProgress.ChildProgress candidate)
        {
            // Sums the weights of children created before the given one, in creation order. With
            // weights 0.2, 0.3 and 0.5 and the third child passed, factor becomes 0.5. A child
            // missing from the list would sum every weight.
            factor = candidates.TakeWhile(delegate(CompositeProgress.ChildProgress di)
			{
				return di != candidate;
			}).Sum((CompositeProgress.ChildProgress d) => d.GetWeight());
        }

        public IProgress CreateChild(double factor, string message)
        {
            // Rejects a weight that would push the total past 1.0; with 0.6 already handed out,
            // asking for 0.5 throws and no child is added.
            if (candidates.Sum((CompositeProgress.ChildProgress progress) => progress.GetWeight()) + factor > 1.0)
            {
                throw new ArgumentOutOfRangeException("factor");
            }
            // The child starts with the parent's current MaxValue and StartValue.
            CompositeProgress.ChildProgress childProgress = new CompositeProgress.ChildProgress(this, factor, message, MaxValue, StartValue);
            candidates.Add(childProgress);
            return childProgress;
        }

        internal void OnChildProgressed(IProgress sender, int value)
        {
            CompositeProgress.ChildProgress childProgress = (CompositeProgress.ChildProgress)sender;
            // Factor is recomputed only when a different child reports, so repeated reports from
            // the same child reuse the cached sum.
            if (currentSender == null || currentSender != childProgress)
            {
                CalculateCurrent(childProgress);
                currentSender = childProgress;
            }
            // Example: MaxValue 100, StartValue 0, weights 0.3 and 0.7; the second child reports
            // 50, factor is 0.3, and the value becomes (int)(30 + 35) = 65. The raw value is only
            // multiplied by the weight, so the result stays inside the child's share only while
            // that value stays within 0..MaxValue.
            CurrentValue = StartValue + (int)(MaxValue * factor + value * childProgress.GetWeight());
        }

        internal void OnFinishProgress(IProgress sender)
        {
            CompositeProgress.ChildProgress childProgress = ((CompositeProgress.ChildProgress)sender);
            // After this, factor also includes the finishing child's own weight, so the value
            // jumps to the end of its share: finishing the 0.3 child with MaxValue 100 gives 30.
            CalculateCurrent(childProgress);
            factor += childProgress.GetWeight();
            CurrentValue = StartValue + (int)(MaxValue * factor);
            // Only the last child in creation order ends the whole operation, whichever child
            // finishes last in time.
            if (candidates.Count > 0 && candidates[candidates.Count - 1] == childProgress)
            {
                FinishProgress();
            }
        }

        internal void OnChildStarted(IProgress sender, string message)
        {
            CompositeProgress.ChildProgress childProgress = ((CompositeProgress.ChildProgress)sender);
            CalculateCurrent(childProgress);
            // The first start raises ProgressStarted, and later starts only change the message. No
            // ProgressChanged event is raised here.
            if (currentSender == null)
            {
                StartProgress(message);
            }
            else
            {
                SetMessage(message);
            }
            // Set after the events so that a following report from the same child does not
            // recompute factor.
            currentSender = childProgress;
        }

        public event EventHandler<ProgressEventArgs> ProgressChanged;

        public event EventHandler<EventArgs<string>> MessageChanged;

        public event EventHandler<EventArgs<string>> ProgressStarted;

        public event EventHandler ProgressFinished;

        /// <summary>
        /// The child whose stored message goes with each ProgressChanged event; null until some
        /// child starts or reports.
        /// </summary>
        private CompositeProgress.ChildProgress currentSender;

        /// <summary>
        /// The summed weight of the children ahead of the current one, plus its own weight once it
        /// has finished.
        /// </summary>
        private double factor;

        private int currentValue;

        private int startValue;

        private CancellationToken cancellationToken;

        /// <summary>
        /// Children in creation order. This order fixes each child's offset and decides which
        /// child's finish completes the whole operation.
        /// </summary>
        private List<CompositeProgress.ChildProgress> candidates = new List<CompositeProgress.ChildProgress>();

        private int maxValue = 100;

        /// <summary>
        /// The view handed to callers. Only the value, messages, start and finish can be changed,
        /// and each change is forwarded to the parent.
        /// </summary>
        private class ChildProgress : IProgress
        {
			public ChildProgress(CompositeProgress progress, double factor, string message, int maxvalue, int min)
            {
                this.parent = progress;
                SetWeight(factor);
                StoreMessage(message);
                // The field is set directly, so constructing a child does not notify the parent.
                currentValue = 0;
                this.maxValue = maxvalue;
                startValue = min;
            }

            internal double GetWeight()
            {
                return weight;
            }

            private void SetWeight(double value)
            {
                weight = value;
            }

            internal string GetMessage()
            {
                return currentMessage;
            }

            private void StoreMessage(string value)
            {
                currentMessage = value;
            }

            /// <summary>
            /// The token, the maximum and the start belong to the parent. Their setters here throw
            /// InvalidOperationException.
            /// </summary>
            public CancellationToken CancellationToken
            {
                get
                {
                    return parent.CancellationToken;
                }
                set
                {
                    throw new InvalidOperationException();
                }
            }

            public int CurrentValue
            {
                get
                {
                    return currentValue;
                }
                set
                {
                    currentValue = value;
                    // The raw value is forwarded, and the parent converts it into its own range.
                    parent.OnChildProgressed(this, currentValue);
                }
            }

            public int MaxValue
            {
                get
                {
                    return maxValue;
                }
                set
                {
                    throw new InvalidOperationException();
                }
            }

            public int StartValue
            {
                get
                {
                    return startValue;
                }
                set
                {
                    throw new InvalidOperationException();
                }
            }


            public void FinishProgress()
            {
                parent.OnFinishProgress(this);
            }

            public void SetMessage(string message)
            {
                // The stored message is what the parent attaches to later ProgressChanged events
                // while this child is the current sender.
                StoreMessage(message);
                parent.SetMessage(message);
            }

            public void SetMessage(Exception message)
            {
                StoreMessage(message.Message);
                parent.SetMessage(message.Message);
            }

            public void StartProgress(string message)
            {
                // A null or empty message falls back to the stored one, which is the creation
                // message or the last SetMessage.
                if (string.IsNullOrEmpty(message))
                {
                    message = GetMessage();
                }
                parent.OnChildStarted(this, message);
            }

            /// <summary>
            /// Called only by the parent's MaxValue setter.
            /// </summary>
            internal void SetMaximumValue(int maxValue)
            {
                this.maxValue = maxValue;
            }

            internal void SetStartValue(int startValue)
            {
                this.startValue = startValue;
            }

            private CompositeProgress parent;

            private int currentValue;

            private int maxValue;

            private int startValue;

            private double weight;

            private string currentMessage;
        }
    }
}
