/*
 * Reports the progress of one named task to an IOutput as text. StartProgress prints the task name
 * once and then a step message. Setting CurrentValue prints that message with a percentage.
 * FinishProgress prints a completion message at 100% unless SetMessage(Exception) has marked the
 * run as cancelled. Messages sent after finishing are written as plain output lines, and progress
 * writes are serialized through a lock shared by every instance.
 */
using System;
using System.Threading;
using Devart.Shell;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.Documenter.GenerationManager
{
    /// <summary>
    /// Default progress provider
    /// </summary>
    class ProgressProvider : IProgress
    {
        private readonly CancellationTokenSource cts = new CancellationTokenSource();
        private readonly string progressBarName;
        private readonly IOutput output;

        /// <summary>
        /// Static, so progress lines from several providers on different threads do not interleave.
        /// </summary>
        private static readonly object _syncProgress = new object();

        private int currentValue;
        private int minValue, maxValue = 0;
        private bool isCanceled = false;
        private bool isFinished = false;
        private bool isInizialized = false;
        private string message;

        public ProgressProvider(string name, IOutput output)
        {
            Guard.ArgumentNotNullOrEmpty(name, "name");
            Guard.ArgumentNotNull(output, "output");
            
            this.progressBarName = name;
            this.output = output;
            // The token comes from a private source that this class never cancels; the public
            // setter can replace it.
            this.CancellationToken = cts.Token;
        }

        public System.Threading.CancellationToken CancellationToken { get; set; }

        public int CurrentValue
        {
            get { return currentValue; }
            set
            {
                currentValue = value;
                this.FireSetMessage();
            }
        }

        public int MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; }
        }

        public int StartValue
        {
            get { return minValue; }
            set { minValue = value; }
        }

        public void FinishProgress()
        {
            if (!isCanceled)
            {
                this.SetMessage(DocumenterSR.CommandLineProgressCompleted);
                CurrentValue = MaxValue;
            }

            isFinished = true;
        }

        public void SetMessage(Exception ex)
        {
            // Any exception marks the run as cancelled, which makes FinishProgress skip its
            // completion message and its 100% update.
            isCanceled = true;
            this.output.WriteError(ex.Message);
        }

        public void SetMessage(string message)
        {
            // After FinishProgress, a message becomes a plain output line. Before that, the text
            // is kept as the prefix for percentage lines and shown as a progress line.
            if (isFinished)
                this.output.WriteMessage(message);
            else
            {
                this.message = message;
                lock (_syncProgress)
                    this.output.WriteProgress(message, this.progressBarName);
            }
        }

        public void StartProgress(string name)
        {
            // The name header is printed only on the first start; later starts reopen progress
            // with a new message.
            if (!isInizialized)
            {
                this.isCanceled = false;
                isInizialized = true;
                this.output.WriteMessage(this.progressBarName);
            }

            this.isFinished = false;
            this.SetMessage(name);
        }

        private void FireSetMessage()
        {
            lock (_syncProgress)
            {
                // A MaxValue of 0, or a CurrentValue equal to MaxValue, shows 100. Otherwise the
                // division is done in double with two decimals; for example, 25 of 200 gives 2500
                // / 200.0, shown as 12.50.
                this.output.WriteProgress(
                    string.Format("{0} {1:F2}%", this.message, (MaxValue == 0) || (CurrentValue == MaxValue) ? 100 : (100 * CurrentValue / (double)MaxValue)),
                    this.progressBarName);
            }
        }
    }
}
