/*
 * Reports the progress of a version change, adding the kind of action running to the base progress
 * value and detail text.
 */
using Elvelor.Terminal.Common;
using System;

namespace Elvelor.Terminal.VersionChanger
{
    public class ChangeVersionProgress : Common.Progress
    {
        /// <summary>Gibt die Art der Aktion an, welche gerade durchgeführt wird.</summary>
        public ChangeVersionAction ChangeAction
        {
            get
            {
                return mChangeAction;
            }
        }
        private ChangeVersionAction mChangeAction;

        internal ChangeVersionProgress(float progress, ChangeVersionAction action, string details = null)
            : base(progress, details)
        {
            this.mProgress = progress;
            this.mChangeAction = action;
            // A null details argument is stored as an empty string.
            this.mAction = details == null ? "" : details;
        }
    }
}
