/*
 * Backs unified CameraSettings with a native CameraSettings object, converting enum values with
 * ToNative and FromNative and passing named properties straight through. One constructor creates
 * fresh native settings for a unified object and records the pair in
 * DependencyRegistry<CameraSettings>. The other wraps an existing native instance and registers
 * nothing.
 */
using Evsanix.DataCapture.Core.Capture.Unified.Implementation;
using Evsanix.DataCapture.Core.Additions;
using Evsanix.DataCapture.Core.Source.Unified.Shared;

namespace Evsanix.DataCapture.Core.Source.Unified.Implementation
{
    internal class CameraSettingsImplementation : CameraSettingsAbstract
    {
        public Core.Source.CameraSettings PlatformImpl { get; private set; }
        public CameraSettingsImplementation(CameraSettings settings)
        {
            PlatformImpl = new Core.Source.CameraSettings();
            DependencyRegistry<CameraSettings>.Add(PlatformImpl, settings);
        }

        public CameraSettingsImplementation(Core.Source.CameraSettings nativeInstance)
        {
            PlatformImpl = ArgumentValidation.RequireNotNull(nativeInstance, nameof(nativeInstance));
        }

        public override VideoResolution PreferredResolution
        {
            get => PlatformImpl.PreferredResolution.FromNative();
            set => PlatformImpl.PreferredResolution = value.ToNative();
        }

        public override float ZoomFactor
        {
            // Cast to float on read, as ZoomGestureZoomFactor is; no range checks happen at this
            // layer.
            get => (float)PlatformImpl.ZoomFactor;
            set => PlatformImpl.ZoomFactor = value;
        }

        public override bool ShouldPreferSmoothAutoFocus
        {
            get => PlatformImpl.ShouldPreferSmoothAutoFocus;
            set => PlatformImpl.ShouldPreferSmoothAutoFocus = value;
        }

        /// iOS only. This impl is a Noop.
        public override FocusRange FocusRange
        {
            // Reads always return FocusRange.Full whatever was assigned, since the setter stores
            // nothing.
            get => FocusRange.Full;
            set {}
        }

        public override FocusGestureStrategy FocusGestureStrategy
        {
            get => PlatformImpl.FocusGestureStrategy.FromNative();
            set => PlatformImpl.FocusGestureStrategy = value.ToNative();
        }

        public override float ZoomGestureZoomFactor
        {
            get => (float)PlatformImpl.ZoomGestureZoomFactor;
            set => PlatformImpl.ZoomGestureZoomFactor = value;
        }

        /// <summary>
        /// Named-property calls do no checks here; CameraSettings has already rejected null names,
        /// and how unknown names are handled is left to the native settings.
        /// </summary>
        public override object GetProperty(string name)
        {
            return PlatformImpl.GetProperty(name);
        }

        public override T GetProperty<T>(string name)
        {
            return PlatformImpl.GetProperty<T>(name);
        }

        public override void SetProperty(string name, object value)
        {
            PlatformImpl.SetProperty(name, value);
        }

        public override bool TryGetProperty<T>(string name, out T result)
        {
            return PlatformImpl.TryGetProperty<T>(name, out result);
        }
    }
}
