/*
 * Unified camera settings that pass every property and named-property call to an implementation
 * chosen by the replaceable static Factory. The public constructor asks the factory for an
 * implementation bound to this object, while the internal one wraps an implementation the caller
 * already has. Each member except IsSupported goes through Current. Current throws when no
 * implementation is present, so on a platform without one those members fail instead of returning
 * defaults.
 */
using Evsanix.DataCapture.Core.Additions;
using Evsanix.DataCapture.Core.Source.Unified.Shared;

namespace Evsanix.DataCapture.Core.Source.Unified
{
    public class CameraSettings
    {
        public static CameraSettingsFactory Factory { get; set; } = new CameraSettingsFactory();

        /// <summary>
        /// Null only when Factory.Create returned none; Current turns that case into the exception
        /// from NotImplementedInReferenceAssembly.
        /// </summary>
        internal CameraSettingsAbstract? implementation;
        
        /// <summary>
        /// Lets the implementation layer wrap an implementation it already built, and rejects a
        /// null one up front.
        /// </summary>
        internal CameraSettings(CameraSettingsAbstract implementation)
        {
            this.implementation = ArgumentValidation.RequireNotNull(implementation, nameof(implementation));
        }
        
        public static bool IsSupported => Factory.IsSupported;

        internal CameraSettingsAbstract Current => this.implementation ?? throw ArgumentValidation.NotImplementedInReferenceAssembly();

        public CameraSettings()
        {
            this.implementation = Factory.Create(this);
        }

        /// <summary>
        /// Like every property below, reads and writes go straight to Current with no range checks
        /// here, so any limits on values such as ZoomFactor are enforced by the implementation, if
        /// at all.
        /// </summary>
        public VideoResolution PreferredResolution {
            get => this.Current.PreferredResolution;
            set => this.Current.PreferredResolution = value;
        }

        public float ZoomFactor {
            get => this.Current.ZoomFactor;
            set => this.Current.ZoomFactor = value;
        }

        public bool ShouldPreferSmoothAutoFocus {
            get => this.Current.ShouldPreferSmoothAutoFocus;
            set => this.Current.ShouldPreferSmoothAutoFocus = value;
        }

        public FocusRange FocusRange {
            get => this.Current.FocusRange;
            set => this.Current.FocusRange = value;
        }

        public FocusGestureStrategy FocusGestureStrategy {
            get => this.Current.FocusGestureStrategy;
            set => this.Current.FocusGestureStrategy = value;
        }

        public float ZoomGestureZoomFactor {
            get => this.Current.ZoomGestureZoomFactor;
            set => this.Current.ZoomGestureZoomFactor = value;
        }

        /// <summary>
        /// The name is checked for null before delegating, but the value is passed on unchecked and
        /// may be null.
        /// </summary>
        public void SetProperty(string name, object value)
        {
            this.Current.SetProperty(ArgumentValidation.RequireNotNull(name, nameof(name)), value);
        }

        public object GetProperty(string name)
        {
            return this.Current.GetProperty(ArgumentValidation.RequireNotNull(name, nameof(name)));
        }

        public T GetProperty<T>(string name)
        {
            return this.Current.GetProperty<T>(ArgumentValidation.RequireNotNull(name, nameof(name)));
        }

        public bool TryGetProperty<T>(string name, out T result)
        {
            return this.Current.TryGetProperty<T>(ArgumentValidation.RequireNotNull(name, nameof(name)), out result);
        }
    }
}
