/*
 * Reads the version string from the native capture library on every access.
 */
using Evsanix.DataCapture.Core.Capture.Unified.Shared;

namespace Evsanix.DataCapture.Core.Capture.Unified.Implementation
{
    internal class DataCaptureVersionImplementation : DataCaptureVersionAbstract
    {
        public override string Version => Core.Capture.DataCaptureVersion.Version;
    }
}
