/*
 * Immutable event data naming the context and the mode that was added or removed, stored exactly
 * as passed.
 */
using System;

namespace Evsanix.DataCapture.Core.Capture.Unified
{
    public class ModeChangedEventArgs : System.EventArgs
    {
        public DataCaptureContext DataCaptureContext { get; }

        public IDataCaptureMode Mode { get; }

        public ModeChangedEventArgs(DataCaptureContext dataCaptureContext, IDataCaptureMode mode)
        {
            this.DataCaptureContext = dataCaptureContext;
            this.Mode = mode;
        }
    }
}
