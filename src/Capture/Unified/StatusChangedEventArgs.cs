/*
 * Immutable event data carrying the context and its new ContextStatus, both stored exactly as
 * passed with no null checks.
 */
using System;
using Evsanix.DataCapture.Core.Common.Unified;

namespace Evsanix.DataCapture.Core.Capture.Unified
{
    public class StatusChangedEventArgs : System.EventArgs
    {
        public DataCaptureContext DataCaptureContext { get; }

        public ContextStatus Status { get; }

        public StatusChangedEventArgs(DataCaptureContext dataCaptureContext, ContextStatus status)
        {
            this.DataCaptureContext = dataCaptureContext;
            this.Status = status;
        }
    }
}
