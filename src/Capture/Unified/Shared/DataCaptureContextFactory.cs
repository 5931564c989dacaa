/*
 * Creates platform contexts from a licence key, or hands a builder to a new public context.
 */
using Evsanix.DataCapture.Core.Capture.Unified.Implementation;

namespace Evsanix.DataCapture.Core.Capture.Unified.Shared
{
    internal class DataCaptureContextFactory
    {
        public bool IsSupported => true;

        public DataCaptureContextAbstract Create(DataCaptureContext context, string licenseKey) =>
            new DataCaptureContextImplementation(context, Core.Capture.DataCaptureContext.ForLicenseKey(licenseKey));

        public DataCaptureContext Create(DataCaptureContextBuilderAbstract builder) => new DataCaptureContext(builder);
    }
}
