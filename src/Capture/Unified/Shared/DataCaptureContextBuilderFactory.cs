/*
 * Creates platform builders by asking the native context for a builder for the given licence key.
 */
using Evsanix.DataCapture.Core.Capture.Unified.Implementation;

namespace Evsanix.DataCapture.Core.Capture.Unified.Shared
{
    internal class DataCaptureContextBuilderFactory
    {
        public bool IsSupported => true;

        public DataCaptureContextBuilderAbstract Create(string licenseKey) =>
            new DataCaptureContextBuilderImplementation(Core.Capture.DataCaptureContext.Builder(licenseKey));
    }
}
