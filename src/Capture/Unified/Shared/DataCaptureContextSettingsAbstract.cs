/*
 * Holds the platform-neutral contract for reading and writing named context settings, both untyped
 * and typed.
 */
namespace Evsanix.DataCapture.Core.Capture.Unified.Shared
{
    /// <summary>
    /// Platform-neutral contract behind DataCaptureContextSettings.
    /// </summary>
    internal abstract class DataCaptureContextSettingsAbstract
    {
        public abstract object GetProperty(string name);

        public abstract void SetProperty(string name, object value);

        public abstract T GetProperty<T>(string name);

        public abstract bool TryGetProperty<T>(string name, out T result);
    }
}
