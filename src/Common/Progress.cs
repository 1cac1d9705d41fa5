namespace Elvelor.Terminal.Common
{
    /// <summary>
    /// Receives the progress of a long-running job, for example to show it in a progress bar.
    /// </summary>
    public delegate void ProgressSetter(Progress progress);

    /// <summary>
    /// A progress value from 0 to 100; -1 means the amount of work is unknown.
    /// </summary>
    public class Progress
    {
        protected float mProgress;
        protected string mAction;

        public float Value
        {
            get
            {
                return mProgress;
            }
        }

        public Progress(float progress, string details = null)
        {
            this.mProgress = progress;
            this.mAction = details;
        }
    }
}
