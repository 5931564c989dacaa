/*
 * Immutable event data pairing a context with the frame source involved in the change. Both values
 * are stored exactly as passed, so the source may be null.
 */
using System;
using Evsanix.DataCapture.Core.Source.Unified;

namespace Evsanix.DataCapture.Core.Capture.Unified
{
    public class FrameSourceChangedEventArgs : System.EventArgs
    {
        public DataCaptureContext DataCaptureContext { get; }

        public IFrameSource FrameSource { get; }

        public FrameSourceChangedEventArgs(DataCaptureContext dataCaptureContext, IFrameSource frameSource)
        {
            this.DataCaptureContext = dataCaptureContext;
            this.FrameSource = frameSource;
        }
    }
}
