/*
 * Creates the implementation that reads the version from the native library.
 */
using Evsanix.DataCapture.Core.Capture.Unified.Implementation;

namespace Evsanix.DataCapture.Core.Capture.Unified.Shared
{
    internal class DataCaptureVersionFactory
    {
        public bool IsSupported => true;

        public DataCaptureVersionAbstract Create() => new DataCaptureVersionImplementation();
    }
}
