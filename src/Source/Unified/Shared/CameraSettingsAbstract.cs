/*
 * Contract behind CameraSettings, created as CameraSettingsImplementation by
 * CameraSettingsFactory. It offers six typed settings that are read and written directly, plus
 * access to any setting by a string name, returned as object or as a requested type.
 */
namespace Evsanix.DataCapture.Core.Source.Unified.Shared
{
    /// <summary>
    /// Platform-neutral contract behind CameraSettings.
    /// </summary>
    internal abstract class CameraSettingsAbstract
    {
        public abstract VideoResolution PreferredResolution { get; set; }

        public abstract float ZoomFactor { get; set; }

        public abstract bool ShouldPreferSmoothAutoFocus { get; set; }

        public abstract FocusRange FocusRange { get; set; }

        public abstract FocusGestureStrategy FocusGestureStrategy { get; set; }

        public abstract float ZoomGestureZoomFactor { get; set; }

        public abstract object GetProperty(string name);

        public abstract T GetProperty<T>(string name);

        public abstract void SetProperty(string name, object value);

        public abstract bool TryGetProperty<T>(string name, out T result);
    }
}
