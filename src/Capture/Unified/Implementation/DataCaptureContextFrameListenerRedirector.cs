/*
 * Adapts a caller's frame listener to the native frame listener interface. Each native callback is
 * forwarded with the native context mapped back to its public context through ContextOf and the
 * frame data wrapped.
 */
using Evsanix.DataCapture.Core.Additions;
using Evsanix.DataCapture.Core.Data.Unified.Implementation;
using static Evsanix.DataCapture.Core.Capture.Unified.Implementation.DataCaptureContextImplementation;

namespace Evsanix.DataCapture.Core.Capture.Unified.Implementation
{
    /// <summary>
    /// Native frame listener that forwards to one unified frame listener.
    /// </summary>
    internal class DataCaptureContextFrameListenerRedirector :
        Evsanix.DataCapture.Core.Unified.Implementation.PlatformBase, Core.Capture.IDataCaptureContextFrameListener
    {
        private readonly IDataCaptureContextFrameListener listener;

        internal DataCaptureContextFrameListenerRedirector(IDataCaptureContextFrameListener listener)
        {
            // A null listener throws ArgumentNullException here, before any redirector is
            // registered for it.
            this.listener = listener.RequireNotNull(nameof(listener));
        }

        /// <summary>
        /// A new frame data wrapper is made on each call, so the start and finish callbacks for one
        /// frame get different wrapper objects.
        /// </summary>
        public void OnFrameProcessingStarted(Core.Capture.DataCaptureContext context, Core.Data.IFrameData frameData) =>
            listener.OnFrameProcessingStarted(ContextOf(context), new FrameDataImplementation(frameData));

        public void OnFrameProcessingFinished(Core.Capture.DataCaptureContext context, Core.Data.IFrameData frameData) =>
            listener.OnFrameProcessingFinished(ContextOf(context), new FrameDataImplementation(frameData));
    }
}
