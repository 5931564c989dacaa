/*
 * Adapts the platform camera to the unified CameraAbstract contract. Each instance holds one
 * native camera and registers it against the unified Camera in DependencyRegistry<IFrameSource>.
 * It then converts states, positions and torch values between native and unified enums with
 * ToNative and FromNative. Unified event handlers and listeners are paired with native wrappers or
 * redirectors stored in DependencyRegistry, keyed by the unified object, so a removal can look up
 * the same native object that was attached. When no native camera was found, event add and remove
 * do nothing, while other members pass the null PlatformImpl to RequireNotNull.
 */
using Evsanix.DataCapture.Core.Capture.Unified.Implementation;
using Evsanix.DataCapture.Core.Additions;
using Evsanix.DataCapture.Core.Data.Unified.Implementation;
using Evsanix.DataCapture.Core.Source.Unified.Shared;
using System.Threading.Tasks;
using FrameOutputEventArgs = Evsanix.DataCapture.Core.Source.Unified.FrameOutputEventArgs;
using FrameSourceStateChangedEventArgs = Evsanix.DataCapture.Core.Source.Unified.FrameSourceStateChangedEventArgs;
using TorchEventArgs = Evsanix.DataCapture.Core.Source.Unified.TorchEventArgs;

namespace Evsanix.DataCapture.Core.Source.Unified.Implementation
{
    internal class CameraImplementation : CameraAbstract
    {
        /// <summary>
        /// Null when the platform returns no camera; it is set only in the constructors.
        /// </summary>
        public Core.Source.Camera? PlatformImpl { get; private set; }

        public CameraImplementation(in Camera camera)
        {
            PlatformImpl = Core.Source.Camera.GetDefaultCamera();
            // Maps the native camera to the unified Camera, so native senders and sources seen in
            // events and listener callbacks can be translated back to the object the caller holds;
            // skipped when there is no native camera.
            if (PlatformImpl != null) DependencyRegistry<IFrameSource>.Add(PlatformImpl, camera);
        }

        /// <summary>
        /// Chains to the default-camera constructor first, so the settings go to the default camera
        /// and not to one picked by position.
        /// </summary>
        public CameraImplementation(in Camera camera, CameraSettings settings) : this(in camera)
        {
            // Null settings, or settings whose Current is not a CameraSettingsImplementation, are
            // not applied; otherwise the wrapped native settings are handed to the native camera.
            if (settings?.Current is CameraSettingsImplementation implementation)
                PlatformImpl?.ApplySettingsAsync(implementation.PlatformImpl);
        }

        /// <summary>
        /// Does not chain to the default constructor, so only the camera at the converted position
        /// is looked up and registered.
        /// </summary>
        public CameraImplementation(in Camera camera, CameraPosition position)
        {
            PlatformImpl = Core.Source.Camera.GetCamera(position.ToNative());
            if (PlatformImpl != null) DependencyRegistry<IFrameSource>.Add(PlatformImpl, camera);
        }

        /// <summary>
        /// Each state getter passes PlatformImpl through RequireNotNull under the name Camera and
        /// then converts the native enum with FromNative.
        /// </summary>
        public override FrameSourceState DesiredState =>
            ArgumentValidation.RequireNotNull(PlatformImpl, nameof(Camera)).DesiredState.FromNative();

        public override FrameSourceState CurrentState =>
            ArgumentValidation.RequireNotNull(PlatformImpl, nameof(Camera)).CurrentState.FromNative();

        public override CameraPosition Position =>
            ArgumentValidation.RequireNotNull(PlatformImpl, nameof(Camera)).Position.FromNative();

        public override event System.EventHandler<FrameOutputEventArgs> FrameOutput
        {
            add
            {
                // Without a native camera the handler is dropped and nothing is registered for it.
                if (PlatformImpl != null)
                {
                    // Each unified handler is mapped to its own native wrapper so remove can
                    // detach the same delegate. A handler added again reuses its wrapper, so each
                    // remove detaches one subscription.
                    DependencyRegistry<System.EventHandler<Core.Source.FrameOutputEventArgs>>.TryAdd(value,
                        new System.EventHandler<Core.Source.FrameOutputEventArgs>((sender, args) =>
                        {
                            // TryGet leaves outputSender null for a sender with no unified
                            // counterpart, so the native sender is passed on instead; args.Source,
                            // by contrast, is resolved with Get.
                            DependencyRegistry<IFrameSource>.TryGet(sender, out IFrameSource? outputSender);
                            value(outputSender ?? sender, new FrameOutputEventArgs(
                                DependencyRegistry<IFrameSource>.Get(args.Source),
                                new FrameDataImplementation(args.FrameData)));
                        }));
                    // Attaches the wrapper stored for this handler, which may be one from an
                    // earlier add rather than the lambda just built.
                    PlatformImpl.FrameOutput += DependencyRegistry<System.EventHandler<Core.Source.FrameOutputEventArgs>>
                        .Get(value);
                }
            }
            remove
            {
                // Only a handler that was added before has a wrapper to detach; the registry entry
                // is left in place after removal.
                if (PlatformImpl != null &&
                    DependencyRegistry<System.EventHandler<Core.Source.FrameOutputEventArgs>>.TryGet(value,
                        out System.EventHandler<Core.Source.FrameOutputEventArgs>? dependency) &&
                    dependency != null)
                {
                    PlatformImpl.FrameOutput -= dependency;
                }
            }
        }

        public override event System.EventHandler<FrameSourceStateChangedEventArgs> StateChanged
        {
            add
            {
                if (PlatformImpl != null)
                {
                    // Same wrapping scheme as FrameOutput, with the new state converted by
                    // FromNative inside the wrapper.
                    DependencyRegistry<
                        System.EventHandler<Core.Source.FrameSourceStateChangedEventArgs>>.TryAdd(value,
                            new System.EventHandler<Core.Source.FrameSourceStateChangedEventArgs>(
                                (sender, args) =>
                                {
                                    DependencyRegistry<IFrameSource>.TryGet(sender, out IFrameSource? outputSender);
                                    value(outputSender ?? sender, new FrameSourceStateChangedEventArgs(
                                        DependencyRegistry<IFrameSource>.Get(args.Source),
                                        args.NewState.FromNative()));
                                }));
                    PlatformImpl.StateChanged +=
                        DependencyRegistry<System.EventHandler<Core.Source.FrameSourceStateChangedEventArgs>>.Get(
                            value);
                }
            }
            remove
            {
                if (PlatformImpl != null &&
                    DependencyRegistry<System.EventHandler<Core.Source.FrameSourceStateChangedEventArgs>>.TryGet(value,
                        out System.EventHandler<Core.Source.FrameSourceStateChangedEventArgs>? dependency) &&
                    dependency != null)
                {
                    PlatformImpl.StateChanged -= dependency;
                }
            }
        }

        /// <summary>
        /// Each unified listener gets one FrameSourceListenerRedirector, which implements the
        /// native listener interface and forwards to it.
        /// </summary>
        public override void AddListener(IFrameSourceListener listener)
        {
            // If a redirector already exists for the listener, reuse it.
            if (DependencyRegistry<FrameSourceListenerRedirector>.TryGet(listener, out var redirector) &&
                redirector != null)
            {
                ArgumentValidation.RequireNotNull(PlatformImpl, nameof(Camera)).AddListener(redirector);
                return;
            }

            // add redirects
            redirector = new FrameSourceListenerRedirector(listener);
            // Registered before the native add, so RemoveListener can later find this same
            // redirector by its listener.
            DependencyRegistry<FrameSourceListenerRedirector>.Add(listener, redirector);

            ArgumentValidation.RequireNotNull(PlatformImpl, nameof(Camera)).AddListener(redirector);
        }

        public override void RemoveListener(IFrameSourceListener listener)
        {
            // Looks the redirector up by the unified listener; the entry stays registered, so a
            // later AddListener reuses the same redirector.
            ArgumentValidation.RequireNotNull(PlatformImpl, nameof(Camera)).RemoveListener(DependencyRegistry<FrameSourceListenerRedirector>.Get(listener));
        }

        /// <summary>
        /// Converts the requested state with ToNative and returns the native task's result
        /// unchanged.
        /// </summary>
        public override async Task<bool> SwitchToDesiredStateAsync(FrameSourceState state)
        {
            return await ArgumentValidation.RequireNotNull(PlatformImpl, nameof(Camera))
                .SwitchToDesiredStateAsync(state.ToNative());
        }

        // Torch.

        public override bool TorchAvailable =>
            ArgumentValidation.RequireNotNull(PlatformImpl, nameof(Camera)).TorchAvailable;

        /// <summary>
        /// Both directions convert between unified and native torch states, and writes go straight
        /// to the native camera.
        /// </summary>
        public override TorchState DesiredTorchState
        {
            get => ArgumentValidation.RequireNotNull(PlatformImpl, nameof(Camera))
                .DesiredTorchState.FromNative();
            set => ArgumentValidation.RequireNotNull(PlatformImpl, nameof(Camera))
                .DesiredTorchState = value.ToNative();
        }

        /// <summary>
        /// Mirrors AddListener: one TorchListenerRedirector per unified listener, created and
        /// registered on first use and reused afterwards.
        /// </summary>
        public override void AddTorchListener(ITorchListener listener)
        {
            if (DependencyRegistry<TorchListenerRedirector>.TryGet(listener, out var redirector) &&
                redirector != null)
            {
                ArgumentValidation.RequireNotNull(PlatformImpl, nameof(Camera)).AddTorchListener(redirector);
                return;
            }

            // add redirects
            redirector = new TorchListenerRedirector(listener);
            DependencyRegistry<TorchListenerRedirector>.Add(listener, redirector);

            ArgumentValidation.RequireNotNull(PlatformImpl, nameof(Camera)).AddTorchListener(redirector);
        }

        public override void RemoveTorchListener(ITorchListener listener) {
            ArgumentValidation.RequireNotNull(PlatformImpl, nameof(Camera))
                .RemoveTorchListener(DependencyRegistry<TorchListenerRedirector>.Get(listener));
        }
        
        public override event System.EventHandler<TorchEventArgs> TorchStateChanged
        {
            add
            {
                if (PlatformImpl != null)
                {
                    // The unified TorchEventArgs carries only the converted state, so the sender
                    // is the only object mapped back to its unified counterpart.
                    DependencyRegistry<System.EventHandler<Core.Source.TorchEventArgs>>.TryAdd(value,
                        new System.EventHandler<Core.Source.TorchEventArgs>((sender, args) =>
                        {
                            DependencyRegistry<IFrameSource>.TryGet(sender, out IFrameSource? outputSender);
                            value(outputSender ?? sender, new TorchEventArgs(args.State.FromNative()));
                        }));
                    PlatformImpl.TorchStateChanged +=
                        DependencyRegistry<System.EventHandler<Core.Source.TorchEventArgs>>.Get(value);
                }
            }
            remove
            {
                if (PlatformImpl != null &&
                    DependencyRegistry<System.EventHandler<Core.Source.TorchEventArgs>>.TryGet(value,
                        out System.EventHandler<Core.Source.TorchEventArgs>? dependency) &&
                    dependency != null)
                {
                    PlatformImpl.TorchStateChanged -= dependency;
                }
            }
        }
        
        /// <summary>
        /// Asynchronously apply the given settings to the receiver.
        /// The returned task completes once the settings have been applied to the camera.
        /// </summary>
        /// <param name="settings">The new settings to apply to the camera.</param>
        public override async Task ApplySettingsAsync(CameraSettings settings)
        {
            // Settings whose Current is not a CameraSettingsImplementation are ignored, and the
            // task completes without touching the camera; otherwise the wrapped native settings
            // object is what gets applied.
            if (settings.Current is CameraSettingsImplementation implementation)
                await ArgumentValidation.RequireNotNull(PlatformImpl, nameof(Camera)).ApplySettingsAsync(implementation.PlatformImpl);
        }
    }
}
