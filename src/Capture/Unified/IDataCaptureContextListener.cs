/*
 * Callbacks for the changes a capture context reports. The frame source passed to
 * OnFrameSourceChanged may be null, because the redirector maps a null native source to null.
 */
using Evsanix.DataCapture.Core.Common.Unified;
using Evsanix.DataCapture.Core.Source.Unified;

namespace Evsanix.DataCapture.Core.Capture.Unified
{
    /// <summary>
    /// One callback for each event of a capture context.
    /// </summary>
    public interface IDataCaptureContextListener
    {
        void OnFrameSourceChanged(DataCaptureContext context, IFrameSource frameSource);

        void OnModeAdded(DataCaptureContext context, IDataCaptureMode mode);

        void OnModeRemoved(DataCaptureContext context, IDataCaptureMode mode);

        void OnStatusChanged(DataCaptureContext context, ContextStatus contextStatus);
    }
}
