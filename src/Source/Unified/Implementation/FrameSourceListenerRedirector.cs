/*
 * Implements the native frame source listener and forwards each callback to a unified listener. It
 * maps the native source back to its registered unified IFrameSource, wraps frames in
 * FrameDataImplementation and converts states with FromNative.
 */
using Evsanix.DataCapture.Core.Capture.Unified.Implementation;
using Evsanix.DataCapture.Core.Additions;
using Evsanix.DataCapture.Core.Data;
using Evsanix.DataCapture.Core.Data.Unified.Implementation;
using Evsanix.DataCapture.Core.Source.Unified.Shared;

namespace Evsanix.DataCapture.Core.Source.Unified.Implementation
{
    using Core.Source;

    internal class FrameSourceListenerRedirector :
        Evsanix.DataCapture.Core.Unified.Implementation.PlatformBase, IFrameSourceListener
    {
        private readonly Unified.IFrameSourceListener listener;

        internal FrameSourceListenerRedirector(Unified.IFrameSourceListener listener)
        {
            this.listener = ArgumentValidation.RequireNotNull(listener, nameof(listener));
        }

        public void OnFrameOutput(IFrameSource? source, IFrameData? frame)
        {
            // A new wrapper is built for every frame, and a null frame is passed to
            // FrameDataImplementation as it is.
            var unifiedFrame = new FrameDataImplementation(frame);
            // The source is resolved through the registry entries that CameraImplementation adds
            // in its constructors.
            listener.OnFrameOutput(DependencyRegistry<Unified.IFrameSource>.Get(source), unifiedFrame);
        }

        public void OnObservationStarted(IFrameSource? source)
        {
            listener.OnObservationStarted(DependencyRegistry<Unified.IFrameSource>.Get(source));
        }

        public void OnObservationStopped(IFrameSource? source)
        {
            listener.OnObservationStopped(DependencyRegistry<Unified.IFrameSource>.Get(source));
        }

        public void OnStateChanged(IFrameSource? source, FrameSourceState newState)
        {
            listener.OnStateChanged(DependencyRegistry<Unified.IFrameSource>.Get(source), newState.FromNative());
        }
    }
}
