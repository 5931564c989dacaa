/*
 * Adapts the native context builder to the platform-neutral builder contract. Each setter calls
 * the native setter and wraps the builder it returns in a new object, so callers must go on with
 * the returned builder. Build makes the native context and hands it, with the public context, to
 * the context implementation, which registers the mapping between the two.
 */
using Evsanix.DataCapture.Core.Additions;
using Evsanix.DataCapture.Core.Capture.Unified.Shared;

namespace Evsanix.DataCapture.Core.Capture.Unified.Implementation
{
    /// <summary>
    /// Wraps a native builder; each setter wraps the builder that the native call returns.
    /// </summary>
    internal class DataCaptureContextBuilderImplementation : DataCaptureContextBuilderAbstract
    {
        public Core.Capture.DataCaptureContextBuilder PlatformImpl { get; private set; }

        public DataCaptureContextBuilderImplementation(Core.Capture.DataCaptureContextBuilder nativeInstance)
        {
            // A null native builder throws ArgumentNullException, so every instance wraps a real
            // builder.
            PlatformImpl = nativeInstance.RequireNotNull(nameof(nativeInstance));
        }

        public override DataCaptureContextBuilderAbstract DeviceName(string deviceName) =>
            new DataCaptureContextBuilderImplementation(PlatformImpl.DeviceName(deviceName));

        public override DataCaptureContextBuilderAbstract ExternalId(string externalId) =>
            new DataCaptureContextBuilderImplementation(PlatformImpl.ExternalId(externalId));

        /// <summary>
        /// The cast throws InvalidCastException when the settings are backed by anything other than
        /// this platform's settings implementation.
        /// </summary>
        public override DataCaptureContextBuilderAbstract Settings(DataCaptureContextSettings settings) =>
            new DataCaptureContextBuilderImplementation(
                PlatformImpl.Settings(((DataCaptureContextSettingsImplementation)settings.Current).PlatformImpl));

        /// <summary>
        /// Passing the public context lets the new implementation map the native context back to it
        /// for events and listeners.
        /// </summary>
        public override DataCaptureContextAbstract Build(DataCaptureContext context) =>
            new DataCaptureContextImplementation(context, PlatformImpl.Build());
    }
}
