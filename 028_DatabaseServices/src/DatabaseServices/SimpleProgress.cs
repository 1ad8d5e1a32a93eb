/*
 * Tracks a single operation and raises ProgressChanged with the current value and message on every
 * change of either. MaxValue and StartValue are only stored: they raise no event and clamp no
 * value.
 */
using Devart.SytaTor;
using Devart.SytaTor.Repository;
using Devart.Shell;
using System;
using System.Threading;

namespace DatabaseServices
{
    /* A ServerReader's progress tracker for single progress operations. */
    class SimpleProgress : IProgress
    {
        public SimpleProgress()
        {
            CancellationToken = default(CancellationToken);
            MaxValue = 100;
            StartValue = 0;
        }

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

        public int CurrentValue
        {
            get
			{
				return currentValue;
			}
            set
            {
                currentValue = value;
                // Raised on every set, even when the value is unchanged.
                TriggerProgressChanged();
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
                maxValue = value;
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
                startValue = value;
            }
        }

        public void FinishProgress()
        {
            // Sends one ProgressChanged event carrying the maximum, which is 100 under the
            // default.
            CurrentValue = MaxValue;
        }

        public void SetMessage(string message)
        {
            currentMessage = message;
            TriggerProgressChanged();
        }

        public void SetMessage(Exception ex)
        {
            // A null exception throws NullReferenceException here.
            currentMessage = ex.Message;
            TriggerProgressChanged();
        }

        public void StartProgress(string message)
        {
            // Replaces the message but keeps the last value, which the event carries unchanged.
            currentMessage = message;
            TriggerProgressChanged();
        }

        private void TriggerProgressChanged()
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(this, new ProgressEventArgs(currentValue, currentMessage));
            }
        }

        public event EventHandler<ProgressEventArgs> ProgressChanged;

        private int currentValue;

        private string currentMessage;

        private CancellationToken cancellationToken;

        private int maxValue;

        private int startValue;
    }
}
