/*
 * Backs the public capture context with a native context and translates calls and events in both
 * directions. On the way down, listeners and modes are swapped for native redirectors. Each
 * redirector is made once per object and kept in a registry, so a later remove hands over the same
 * object. On the way up, the native context, source, mode and status are mapped back to public
 * objects. Event handlers get wrappers cached by context, event and handler, so that removing a
 * handler finds its wrapper.
 */
using System;
using System.Threading.Tasks;
using Evsanix.DataCapture.Core.Additions;
using Evsanix.DataCapture.Core.Capture.Unified.Shared;
using Evsanix.DataCapture.Core.Common.Unified;
using Evsanix.DataCapture.Core.Common.Unified.Implementation;
using Evsanix.DataCapture.Core.Data.Unified.Implementation;
using Evsanix.DataCapture.Core.License.Unified;
using Evsanix.DataCapture.Core.Source.Unified;
using Evsanix.DataCapture.Core.Source.Unified.Implementation;

namespace Evsanix.DataCapture.Core.Capture.Unified.Implementation
{
    /// <summary>
    /// Backing for DataCaptureContext: wraps a native context and maps native events and listener
    /// calls back to the public context and to the caller's own frame source and modes.
    /// </summary>
    internal class DataCaptureContextImplementation : DataCaptureContextAbstract
    {
        /// <summary>
        /// The public context passed as the sender and inside the event args, in place of the
        /// native one.
        /// </summary>
        private readonly DataCaptureContext context;

        public Core.Capture.DataCaptureContext PlatformImpl { get; private set; }

        public DataCaptureContextImplementation(DataCaptureContext context, Core.Capture.DataCaptureContext nativeInstance)
        {
            this.context = context;
            // A null native context throws ArgumentNullException before anything is registered.
            PlatformImpl = nativeInstance.RequireNotNull(nameof(nativeInstance));
            // Listener redirectors find the public context of a native one through this mapping.
            DependencyRegistry<DataCaptureContext>.Add(PlatformImpl, context);
        }

        /// <summary>
        /// Throws KeyNotFoundException for a native context that was never registered, as the
        /// constructor does for each context it wraps.
        /// </summary>
        internal static DataCaptureContext ContextOf(Core.Capture.DataCaptureContext context) =>
            DependencyRegistry<DataCaptureContext>.Get(context);

        /// <summary>
        /// A null native source gives null. A non-null source with no registered public source
        /// throws KeyNotFoundException.
        /// </summary>
        internal static IFrameSource SourceOf(Core.Source.IFrameSource? source) =>
            source == null ? null : DependencyRegistry<IFrameSource>.Get(source);

        /// <summary>
        /// The cast holds for modes added through AddMode, which always hands the platform a
        /// DataCaptureModeRedirector. Any other native mode throws InvalidCastException.
        /// </summary>
        internal static IDataCaptureMode ModeOf(Core.Capture.IDataCaptureMode mode) => ((DataCaptureModeRedirector)mode).Mode;

        /// <summary>
        /// Makes a new public status on each call, so two reports of one native status give
        /// distinct objects.
        /// </summary>
        internal static ContextStatus StatusOf(Core.Common.ContextStatus status) =>
            new ContextStatus(new ContextStatusImplementation(status));

        /// <summary>
        /// Only a camera of this platform has a native frame source; any other source, like null,
        /// clears it.
        /// </summary>
        public override Task SetFrameSourceAsync(IFrameSource frameSource) =>
            PlatformImpl.SetFrameSourceAsync((frameSource as Camera)?.Current is CameraImplementation camera ? camera.PlatformImpl : null);

        /// <summary>
        /// Reads the native source and maps it back. After SetFrameSourceAsync with a source that
        /// is not this platform's camera, the native source is null, so this returns null rather
        /// than the source that was passed in.
        /// </summary>
        public override IFrameSource FrameSource => SourceOf(PlatformImpl.FrameSource);

        /// <summary>
        /// Redirectors are keyed by the listener alone, so one listener added to two contexts
        /// shares one redirector. Each callback still finds its own public context through
        /// ContextOf.
        /// </summary>
        public override void AddListener(IDataCaptureContextListener listener) => PlatformImpl.AddListener(Redirect(listener));

        /// <summary>
        /// Redirect creates and registers a redirector when none exists, so removing a listener
        /// that was never added hands the platform a new object.
        /// </summary>
        public override void RemoveListener(IDataCaptureContextListener listener) => PlatformImpl.RemoveListener(Redirect(listener));

        public override void AddFrameListener(IDataCaptureContextFrameListener listener) => PlatformImpl.AddFrameListener(Redirect(listener));

        public override void RemoveFrameListener(IDataCaptureContextFrameListener listener) => PlatformImpl.RemoveFrameListener(Redirect(listener));

        public override void AddMode(IDataCaptureMode mode) => PlatformImpl.AddMode(Redirect(mode));

        public override void RemoveMode(IDataCaptureMode mode) => PlatformImpl.RemoveMode(Redirect(mode));

        public override void RemoveAllModes() => PlatformImpl.RemoveAllModes();

        /// <summary>
        /// A null native licence info gives null instead of a wrapper.
        /// </summary>
        public override LicenseInfo LicenseInfo => PlatformImpl.LicenseInfo is { } info ? new LicenseInfo(info) : null;

        public override void Release() => PlatformImpl.Release();

        /// <summary>
        /// The cast throws InvalidCastException for settings whose Current is not this platform's
        /// settings implementation.
        /// </summary>
        public override void ApplySettings(DataCaptureContextSettings settings) =>
            PlatformImpl.ApplySettings(((DataCaptureContextSettingsImplementation)settings.Current).PlatformImpl);

        public override event EventHandler<FrameProcessingEventArgs> FrameProcessingFinished
        {
            // The wrapper ignores the native sender and passes the public context as sender, with
            // a new frame data wrapper each time.
            add => PlatformImpl.FrameProcessingFinished += Wrap<Core.Capture.FrameProcessingEventArgs>(nameof(FrameProcessingFinished), value,
                (sender, args) => value(context, new FrameProcessingEventArgs(context, new FrameDataImplementation(args.FrameData))));
            // Unwrap gives null for a handler that was never added to this event on this context.
            remove => PlatformImpl.FrameProcessingFinished -= Unwrap<Core.Capture.FrameProcessingEventArgs>(nameof(FrameProcessingFinished), value);
        }

        public override event EventHandler<FrameProcessingEventArgs> FrameProcessingStarted
        {
            add => PlatformImpl.FrameProcessingStarted += Wrap<Core.Capture.FrameProcessingEventArgs>(nameof(FrameProcessingStarted), value,
                (sender, args) => value(context, new FrameProcessingEventArgs(context, new FrameDataImplementation(args.FrameData))));
            remove => PlatformImpl.FrameProcessingStarted -= Unwrap<Core.Capture.FrameProcessingEventArgs>(nameof(FrameProcessingStarted), value);
        }

        public override event EventHandler<FrameSourceChangedEventArgs> FrameSourceChanged
        {
            // A native source cleared to null reaches the handler as a null frame source.
            add => PlatformImpl.FrameSourceChanged += Wrap<Core.Capture.FrameSourceChangedEventArgs>(nameof(FrameSourceChanged), value,
                (sender, args) => value(context, new FrameSourceChangedEventArgs(context, SourceOf(args.FrameSource))));
            remove => PlatformImpl.FrameSourceChanged -= Unwrap<Core.Capture.FrameSourceChangedEventArgs>(nameof(FrameSourceChanged), value);
        }

        public override event EventHandler<ModeChangedEventArgs> ModeAdded
        {
            // ModeOf turns the native redirector back into the caller's own mode object.
            add => PlatformImpl.ModeAdded += Wrap<Core.Capture.ModeChangedEventArgs>(nameof(ModeAdded), value,
                (sender, args) => value(context, new ModeChangedEventArgs(context, ModeOf(args.Mode))));
            remove => PlatformImpl.ModeAdded -= Unwrap<Core.Capture.ModeChangedEventArgs>(nameof(ModeAdded), value);
        }

        public override event EventHandler<ModeChangedEventArgs> ModeRemoved
        {
            add => PlatformImpl.ModeRemoved += Wrap<Core.Capture.ModeChangedEventArgs>(nameof(ModeRemoved), value,
                (sender, args) => value(context, new ModeChangedEventArgs(context, ModeOf(args.Mode))));
            remove => PlatformImpl.ModeRemoved -= Unwrap<Core.Capture.ModeChangedEventArgs>(nameof(ModeRemoved), value);
        }

        public override event EventHandler<StatusChangedEventArgs> StatusChanged
        {
            // StatusOf builds a new public status for each event raised.
            add => PlatformImpl.StatusChanged += Wrap<Core.Capture.StatusChangedEventArgs>(nameof(StatusChanged), value,
                (sender, args) => value(context, new StatusChangedEventArgs(context, StatusOf(args.Status))));
            remove => PlatformImpl.StatusChanged -= Unwrap<Core.Capture.StatusChangedEventArgs>(nameof(StatusChanged), value);
        }

        /// <summary>
        /// Maps a public handler to its native wrapper, by context and event, so that remove detaches
        /// the same wrapper even when one handler is added to several events. A handler added again to
        /// the same event reuses its wrapper, so each remove detaches one subscription.
        /// </summary>
        private EventHandler<T> Wrap<T>(string eventName, Delegate handler, EventHandler<T> wrapper)
        {
            // TryAdd fails when the key is already present, and the stored wrapper is then
            // returned in place of the new one. For example, adding handler h twice to ModeAdded:
            // the first call stores and returns wrapper w1. The second call builds w2, fails to
            // store it and returns w1. The native event then holds w1 twice, and each remove takes
            // off one w1.
            return DependencyRegistry<EventHandler<T>>.TryAdd((this, eventName, handler), wrapper) ? wrapper : Unwrap<T>(eventName, handler);
        }

        /// <summary>
        /// The key is a tuple of this implementation, the event name and the handler. Tuples
        /// compare by their parts, so an equal handler finds the same wrapper.
        /// </summary>
        private EventHandler<T> Unwrap<T>(string eventName, Delegate handler) =>
            DependencyRegistry<EventHandler<T>>.TryGet((this, eventName, handler), out var wrapper) ? wrapper : null;

        /// <summary>
        /// The create callback runs only when no redirector is registered for this listener.
        /// </summary>
        private static DataCaptureContextListenerRedirector Redirect(IDataCaptureContextListener listener) =>
            Redirector(listener, () => new DataCaptureContextListenerRedirector(listener));

        private static DataCaptureContextFrameListenerRedirector Redirect(IDataCaptureContextFrameListener listener) =>
            Redirector(listener, () => new DataCaptureContextFrameListenerRedirector(listener));

        private static DataCaptureModeRedirector Redirect(IDataCaptureMode mode) =>
            Redirector(mode, () => new DataCaptureModeRedirector(mode));

        /// <summary>
        /// One redirector for each listener or mode, reused, so that removing hands the platform the
        /// same object that adding did.
        /// </summary>
        private static T Redirector<T>(object key, Func<T> create) where T : class
        {
            // A key that is present with a null value is treated as missing and overwritten.
            if (!DependencyRegistry<T>.TryGet(key, out var redirector) || redirector == null)
            {
                // Add replaces any existing entry, so the new redirector is the one that later
                // lookups return.
                DependencyRegistry<T>.Add(key, redirector = create());
            }

            return redirector;
        }
    }
}
