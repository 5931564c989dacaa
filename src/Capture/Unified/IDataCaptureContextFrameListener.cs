/*
 * Callbacks around native frame processing, each given the public context and a wrapper of the
 * frame.
 */
using Evsanix.DataCapture.Core.Data.Unified;

namespace Evsanix.DataCapture.Core.Capture.Unified
{
    public interface IDataCaptureContextFrameListener
    {
        void OnFrameProcessingStarted(DataCaptureContext context, IFrameData frameData);

        void OnFrameProcessingFinished(DataCaptureContext context, IFrameData frameData);
    }
}
