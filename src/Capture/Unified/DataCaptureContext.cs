/*
 * Public context facade that forwards each instance call, property and event subscription to an
 * internal DataCaptureContextAbstract. That implementation is fixed at construction, either from
 * the static Factory with a license key or from a builder's abstract object. The static entry
 * points check Factory.IsSupported first and throw the reference-assembly exception when it is
 * false. Instance members reach the implementation through Current, which throws that same
 * exception if none was created. Listener, mode and settings arguments are null-checked here,
 * before the implementation sees them.
 */
using System;
using System.Threading.Tasks;
using Evsanix.DataCapture.Core.Additions;
using Evsanix.DataCapture.Core.Capture.Unified.Shared;
using Evsanix.DataCapture.Core.License.Unified;
using Evsanix.DataCapture.Core.Source.Unified;

namespace Evsanix.DataCapture.Core.Capture.Unified
{
    public class DataCaptureContext
    {
        private readonly DataCaptureContextAbstract implementation;

        /// <summary>
        /// Reached through ForLicenseKey, which has already checked IsSupported. The factory
        /// receives this public wrapper together with the key.
        /// </summary>
        internal DataCaptureContext(string licenseKey)
        {
            implementation = Factory.Create(this, licenseKey.RequireNotNull(nameof(licenseKey)));
        }

        /// <summary>
        /// The abstract builder produces the implementation and is handed this wrapper, so the
        /// result can be tied to the public object that owns it.
        /// </summary>
        internal DataCaptureContext(DataCaptureContextBuilderAbstract builder)
        {
            implementation = builder.Build(this);
        }

        /// <summary>
        /// The setter is internal, so the factory can be swapped inside the assembly. IsSupported,
        /// ForLicenseKey, Builder and the license-key constructor read whichever factory is set at
        /// the moment of the call.
        /// </summary>
        internal static DataCaptureContextFactory Factory { get; set; } = new DataCaptureContextFactory();

        public static bool IsSupported => Factory.IsSupported;

        public static DataCaptureContext ForLicenseKey(string licenseKey)
        {
            // Fails before any construction, so an unsupported platform never yields a half-built
            // context.
            if (!IsSupported) throw ArgumentValidation.NotImplementedInReferenceAssembly();
            return new DataCaptureContext(licenseKey);
        }

        /// <summary>
        /// Returns a fluent builder and leaves context creation to its Build call, which goes
        /// through DataCaptureContext.Factory.
        /// </summary>
        public static DataCaptureContextBuilder Builder(string licenseKey)
        {
            if (!IsSupported) throw ArgumentValidation.NotImplementedInReferenceAssembly();
            return new DataCaptureContextBuilder(licenseKey);
        }

        /// <summary>
        /// Reads a static delegate on the abstract class. A null delegate, or a null result from
        /// it, falls through to the reference-assembly exception instead of returning null.
        /// </summary>
        public static string DeviceId => DataCaptureContextAbstract.DeviceId?.Invoke() ?? throw ArgumentValidation.NotImplementedInReferenceAssembly();

        public Task SetFrameSourceAsync(IFrameSource frameSource)
        {
            return Current.SetFrameSourceAsync(frameSource);
        }

        public IFrameSource FrameSource => Current.FrameSource;

        public void AddListener(IDataCaptureContextListener listener)
        {
            Current.AddListener(listener.RequireNotNull(nameof(listener)));
        }

        public void RemoveListener(IDataCaptureContextListener listener)
        {
            Current.RemoveListener(listener.RequireNotNull(nameof(listener)));
        }

        public void AddFrameListener(IDataCaptureContextFrameListener listener)
        {
            Current.AddFrameListener(listener);
        }

        public void RemoveFrameListener(IDataCaptureContextFrameListener listener)
        {
            Current.RemoveFrameListener(listener);
        }

        /// <summary>
        /// The explicit add and remove accessors keep no handler list here. Subscriptions live on
        /// the implementation, so unsubscribing has to go through the same context to reach them.
        /// </summary>
        public event EventHandler<FrameProcessingEventArgs> FrameProcessingFinished
        {
            add => Current.FrameProcessingFinished += value;
            remove => Current.FrameProcessingFinished -= value;
        }

        public event EventHandler<FrameProcessingEventArgs> FrameProcessingStarted
        {
            add => Current.FrameProcessingStarted += value;
            remove => Current.FrameProcessingStarted -= value;
        }

        public event EventHandler<FrameSourceChangedEventArgs> FrameSourceChanged
        {
            add => Current.FrameSourceChanged += value;
            remove => Current.FrameSourceChanged -= value;
        }

        public event EventHandler<ModeChangedEventArgs> ModeAdded
        {
            add => Current.ModeAdded += value;
            remove => Current.ModeAdded -= value;
        }

        public event EventHandler<ModeChangedEventArgs> ModeRemoved
        {
            add => Current.ModeRemoved += value;
            remove => Current.ModeRemoved -= value;
        }

        public event EventHandler<StatusChangedEventArgs> StatusChanged
        {
            add => Current.StatusChanged += value;
            remove => Current.StatusChanged -= value;
        }

        public void AddMode(IDataCaptureMode mode)
        {
            Current.AddMode(mode.RequireNotNull(nameof(mode)));
        }

        public void RemoveMode(IDataCaptureMode mode)
        {
            Current.RemoveMode(mode.RequireNotNull(nameof(mode)));
        }

        public void RemoveAllModes()
        {
            Current.RemoveAllModes();
        }

        public LicenseInfo LicenseInfo => Current.LicenseInfo;

        /// <summary>
        /// Forwards to the implementation; the wrapper itself holds no state to clear.
        /// </summary>
        public void Release()
        {
            Current.Release();
        }

        public void ApplySettings(DataCaptureContextSettings settings)
        {
            Current.ApplySettings(settings.RequireNotNull(nameof(settings)));
        }

        /// <summary>
        /// A single gate for all instance members. It throws instead of returning null, so every
        /// forwarding call fails in the same way.
        /// </summary>
        internal DataCaptureContextAbstract Current => implementation ?? throw ArgumentValidation.NotImplementedInReferenceAssembly();
    }
}
