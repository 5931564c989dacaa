/*
 * Adapts a caller's context listener to the native listener interface. Each native callback is
 * forwarded after mapping its arguments back to public objects: the context through the registry,
 * the frame source through SourceOf, the mode by unwrapping its redirector, and the status into a
 * new public status.
 */
using Evsanix.DataCapture.Core.Additions;
using static Evsanix.DataCapture.Core.Capture.Unified.Implementation.DataCaptureContextImplementation;

namespace Evsanix.DataCapture.Core.Capture.Unified.Implementation
{
    /// <summary>
    /// Native context listener that forwards each callback to one unified listener, with the public
    /// context, frame source, mode and status.
    /// </summary>
    internal class DataCaptureContextListenerRedirector :
        Evsanix.DataCapture.Core.Unified.Implementation.PlatformBase, Core.Capture.IDataCaptureContextListener
    {
        private readonly IDataCaptureContextListener listener;

        internal DataCaptureContextListenerRedirector(IDataCaptureContextListener listener)
        {
            // A null listener throws ArgumentNullException.
            this.listener = listener.RequireNotNull(nameof(listener));
        }

        /// <summary>
        /// A null native source is passed on as null. A registered one becomes its public source.
        /// </summary>
        public void OnFrameSourceChanged(Core.Capture.DataCaptureContext context, Core.Source.IFrameSource? frameSource) =>
            listener.OnFrameSourceChanged(ContextOf(context), SourceOf(frameSource));

        /// <summary>
        /// ModeOf casts the native mode to DataCaptureModeRedirector and returns the caller's mode
        /// held inside it.
        /// </summary>
        public void OnModeAdded(Core.Capture.DataCaptureContext context, Core.Capture.IDataCaptureMode mode) =>
            listener.OnModeAdded(ContextOf(context), ModeOf(mode));

        public void OnModeRemoved(Core.Capture.DataCaptureContext context, Core.Capture.IDataCaptureMode mode) =>
            listener.OnModeRemoved(ContextOf(context), ModeOf(mode));

        /// <summary>
        /// The listener receives a new public status object on every call.
        /// </summary>
        public void OnStatusChanged(Core.Capture.DataCaptureContext context, Core.Common.ContextStatus status) =>
            listener.OnStatusChanged(ContextOf(context), StatusOf(status));
    }
}
