using Evsanix.DataCapture.Core.Source.Unified.Implementation;

namespace Evsanix.DataCapture.Core.Source.Unified.Shared
{
    /// <summary>
    /// Only this assembly can construct it; creates the implementation behind each CameraSettings.
    /// </summary>
    public class CameraSettingsFactory
    {
        internal CameraSettingsFactory() { }

        public virtual bool IsSupported => true;

        internal virtual CameraSettingsAbstract Create(CameraSettings settings) => new CameraSettingsImplementation(settings);
    }
}
