/*
 * Immutable event data pairing the context that raised a frame-processing event with the frame's
 * data, both stored exactly as passed.
 */
using System;
using Evsanix.DataCapture.Core.Data.Unified;

namespace Evsanix.DataCapture.Core.Capture.Unified
{
    public class FrameProcessingEventArgs : System.EventArgs 
    { 
        public DataCaptureContext DataCaptureContext { get; }

        public IFrameData FrameData { get; }

        public FrameProcessingEventArgs(DataCaptureContext dataCaptureContext, IFrameData frameData)
        {
            this.DataCaptureContext = dataCaptureContext;
            this.FrameData = frameData;
        }
    }
}
