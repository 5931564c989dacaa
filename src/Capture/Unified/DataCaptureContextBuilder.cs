/*
 * Fluent builder that wraps a DataCaptureContextBuilderAbstract taken from its own static Factory.
 * Each setter replaces the wrapped object with whatever the current one returns, so the abstract
 * side may hand back a new instance at every step. Build passes the latest one to
 * DataCaptureContext.Factory.
 */
using Evsanix.DataCapture.Core.Additions;
using Evsanix.DataCapture.Core.Capture.Unified.Shared;

namespace Evsanix.DataCapture.Core.Capture.Unified
{
    public class DataCaptureContextBuilder
    {
        private DataCaptureContextBuilderAbstract implementation;

        internal DataCaptureContextBuilder(string licenseKey)
        {
            // The key is null-checked before the factory sees it. Construction is reached only
            // through DataCaptureContext.Builder, which checks DataCaptureContext.IsSupported
            // rather than this class's own IsSupported.
            implementation = Factory.Create(licenseKey.RequireNotNull(nameof(licenseKey)));
        }

        internal static DataCaptureContextBuilderFactory Factory { get; set; } = new DataCaptureContextBuilderFactory();

        public static bool IsSupported => Factory.IsSupported;

        public DataCaptureContextBuilder DeviceName(string deviceName)
        {
            // The call's result is stored back, so later setters and Build operate on the instance
            // it returned.
            implementation = Current.DeviceName(deviceName.RequireNotNull(nameof(deviceName)));
            return this;
        }

        public DataCaptureContextBuilder ExternalId(string externalId)
        {
            implementation = Current.ExternalId(externalId.RequireNotNull(nameof(externalId)));
            return this;
        }

        public DataCaptureContextBuilder Settings(DataCaptureContextSettings settings)
        {
            implementation = Current.Settings(settings.RequireNotNull(nameof(settings)));
            return this;
        }

        /// <summary>
        /// Each call asks the factory for a fresh context built from the current state. Calling
        /// Build twice therefore gives two contexts.
        /// </summary>
        public DataCaptureContext Build()
        {
            return DataCaptureContext.Factory.Create(Current);
        }

        internal DataCaptureContextBuilderAbstract Current => implementation ?? throw ArgumentValidation.NotImplementedInReferenceAssembly();
    }
}
