/*
 * Backs the public context settings with a native settings object and passes each property call
 * straight through to it.
 */
using Evsanix.DataCapture.Core.Capture.Unified.Shared;

namespace Evsanix.DataCapture.Core.Capture.Unified.Implementation
{
    /// <summary>
    /// Backs DataCaptureContextSettings with a new native settings object.
    /// </summary>
    internal class DataCaptureContextSettingsImplementation : DataCaptureContextSettingsAbstract
    {
        /// <summary>
        /// Each instance gets its own native settings. The builder and ApplySettings reach that
        /// object by casting the settings implementation.
        /// </summary>
        public Core.Capture.DataCaptureContextSettings PlatformImpl { get; private set; } = new Core.Capture.DataCaptureContextSettings();

        public override object GetProperty(string name) => PlatformImpl.GetProperty(name);

        public override void SetProperty(string name, object value) => PlatformImpl.SetProperty(name, value);

        public override T GetProperty<T>(string name) => PlatformImpl.GetProperty<T>(name);

        public override bool TryGetProperty<T>(string name, out T result) => PlatformImpl.TryGetProperty(name, out result);
    }
}
