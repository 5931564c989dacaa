/*
 * Creates the settings implementation, each with a new native settings object.
 */
using Evsanix.DataCapture.Core.Capture.Unified.Implementation;

namespace Evsanix.DataCapture.Core.Capture.Unified.Shared
{
    internal class DataCaptureContextSettingsFactory
    {
        public bool IsSupported => true;

        public DataCaptureContextSettingsAbstract Create() => new DataCaptureContextSettingsImplementation();
    }
}
