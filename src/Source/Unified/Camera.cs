using System;
using Evsanix.DataCapture.Core.Additions;
using Evsanix.DataCapture.Core.Data.Unified;
using Evsanix.DataCapture.Core.Source.Unified.Shared;
using System.Threading.Tasks;

namespace Evsanix.DataCapture.Core.Source.Unified
{
    /// <summary>
    /// Public camera facade that forwards every call to a platform implementation built by Factory;
    /// holds no camera state of its own.
    /// </summary>
    public class Camera : IFrameSource
    {
        /// <summary>
        /// Replaceable so another factory can be installed; every constructor below goes through
        /// it, so it must be set before any Camera is created.
        /// </summary>
        internal static CameraFactory Factory { get; set; } = new CameraFactory();

        /// <summary>
        /// Null when the factory could not provide a camera; the static getters check this and
        /// return null instead of a dead Camera.
        /// </summary>
        private readonly CameraAbstract? implementation;

        internal Camera()
        {
            this.implementation = Factory.Create(this);
        }

        internal Camera(CameraSettings settings)
        {
            this.implementation = Factory.Create(this, settings);
        }

        internal Camera(CameraPosition position)
        {
            this.implementation = Factory.Create(this, position);
        }

        public static bool IsSupported => Factory.IsSupported;

        /// <summary>
        /// Every member goes through this, so using a Camera whose implementation is null throws
        /// here rather than a null reference error deeper down.
        /// </summary>
        internal CameraAbstract Current => this.implementation ?? throw ArgumentValidation.NotImplementedInReferenceAssembly();

        public FrameSourceState DesiredState => this.Current.DesiredState;

        public FrameSourceState CurrentState => this.Current.CurrentState;

        public CameraPosition Position => this.Current.Position;

        /// <summary>
        /// Handlers are attached to the implementation, so removing one only works through the same
        /// Camera instance it was added to.
        /// </summary>
        public event EventHandler<FrameOutputEventArgs> FrameOutput
        {
            add => this.Current.FrameOutput += value;
            remove => this.Current.FrameOutput -= value;
        }

        public event EventHandler<FrameSourceStateChangedEventArgs> StateChanged
        {
            add => this.Current.StateChanged += value;
            remove => this.Current.StateChanged -= value;
        }

        public void AddListener(IFrameSourceListener listener)
        {
            this.Current.AddListener(listener);
        }

        public void RemoveListener(IFrameSourceListener listener)
        {
            this.Current.RemoveListener(listener);
        }

        public Task<bool> SwitchToDesiredStateAsync(FrameSourceState state)
        {
            return this.Current.SwitchToDesiredStateAsync(state);
        }

        /// <summary>
        /// Gets the default camera. This will return null if no device with camera is available.
        /// </summary>
        /// <returns>The default camera.</returns>
        public static Camera? GetDefaultCamera()
        {
            // An unsupported factory throws, while a supported one without a device gives null;
            // callers must handle both outcomes.
            if (!IsSupported)
            {
                throw ArgumentValidation.NotImplementedInReferenceAssembly();
            }

            var camera = new Camera();
            // The Camera is built first because the factory needs the instance; it is only handed
            // out if an implementation was created.
            return camera.implementation != null ? camera : null;
        }

        /// <summary>
        /// Get a named device with a specified settings. This will return null if no device with camera is available.
        /// </summary>
        /// <returns>A disabled camera object with the specified settings.</returns>
        /// <param name="settings">The settings to use.</param>
        public static Camera? GetDefaultCamera(CameraSettings settings)
        {
            if (!IsSupported)
            {
                throw ArgumentValidation.NotImplementedInReferenceAssembly();
            }

            // Settings are passed at construction time, so the returned camera already carries
            // them without a separate ApplySettingsAsync call.
            var camera = new Camera(settings);
            return camera.implementation != null ? camera : null;
        }

        /// <summary>
        /// Get the named device at the specified position.
        /// This will return null if no device with the according position is available.
        /// </summary>
        /// <returns>The camera device, or null if it does not exist.</returns>
        /// <param name="position">The position of the camera.</param>
        public static Camera? GetCamera(CameraPosition position)
        {
            if (!IsSupported)
            {
                throw ArgumentValidation.NotImplementedInReferenceAssembly();
            }

            var camera = new Camera(position);
            return camera.implementation != null ? camera : null;
        }
        
        /// <summary>
        /// Asynchronously apply the given settings to the receiver.
        /// The returned task completes once the settings have been applied to the camera.
        /// </summary>
        /// <param name="settings">The new settings to apply to the camera.</param>
        public Task ApplySettingsAsync(CameraSettings settings)
        {
            // Null settings are rejected here, before they reach the implementation, which reads
            // settings.Current without a null check.
            return this.Current.ApplySettingsAsync(ArgumentValidation.RequireNotNull(settings, nameof(settings)));
        }
        
        // Torch.
        
        public bool TorchAvailable => this.Current.TorchAvailable;

        public TorchState DesiredTorchState
        {
            get => this.Current.DesiredTorchState;
            set => this.Current.DesiredTorchState = value;
        }

        public void AddTorchListener(ITorchListener listener)
        {
            // Null listeners are rejected here; AddListener above passes its argument on without
            // this check.
            this.Current.AddTorchListener(ArgumentValidation.RequireNotNull(listener, nameof(listener)));
        }

        public void RemoveTorchListener(ITorchListener listener)
        {
            this.Current.RemoveTorchListener(ArgumentValidation.RequireNotNull(listener, nameof(listener)));
        }
        
        public event EventHandler<TorchEventArgs> TorchStateChanged
        {
            add => this.Current.TorchStateChanged += value;
            remove => this.Current.TorchStateChanged -= value;
        }
    }
}
