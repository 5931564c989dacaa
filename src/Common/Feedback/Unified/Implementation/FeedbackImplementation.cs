namespace Evsanix.DataCapture.Core.Common.Feedback.Unified.Implementation
{
    using Evsanix.DataCapture.Core.Additions;
    using Evsanix.DataCapture.Core.Capture.Unified.Implementation;
    using Evsanix.DataCapture.Core.Common.Feedback.Unified.Shared;

    /// <summary>
    /// Wraps a native feedback; Sound and Vibration give back the public objects it was made from.
    /// </summary>
    internal class FeedbackImplementation : FeedbackAbstract
    {
        public Core.Common.Feedback.Feedback PlatformImpl { get; private set; }

        public FeedbackImplementation(Feedback feedback)
        {
            PlatformImpl = Core.Common.Feedback.Feedback.DefaultFeedback;
        }

        /// <summary>
        /// A null vibration or sound gives feedback without one.
        /// </summary>
        public FeedbackImplementation(VibrationAbstract vibration, SoundAbstract sound, Feedback feedback)
        {
            PlatformImpl = new Core.Common.Feedback.Feedback(NativeOf(vibration), (sound as SoundImplementation)?.PlatformImpl);
        }

        public FeedbackImplementation(Core.Common.Feedback.Feedback nativeInstance)
        {
            PlatformImpl = nativeInstance.RequireNotNull(nameof(nativeInstance));
        }

        // A native sound or vibration with no public object yet, such as a default one, is wrapped
        // once by its factory, which registers the mapping.
        public override Sound Sound => PlatformImpl.Sound is { } sound
            ? DependencyRegistry<Sound>.TryGet(sound, out var wrapper) ? wrapper : SoundFactory.Create(sound)
            : null;

        public override Vibration Vibration => PlatformImpl.Vibration is { } vibration
            ? DependencyRegistry<Vibration>.TryGet(vibration, out var wrapper) ? wrapper : VibrationFactory.Create(vibration)
            : null;

        public override void Emit() => PlatformImpl.Emit();

        public override void Release() => PlatformImpl.Release();

        private static Core.Common.Feedback.Vibration NativeOf(VibrationAbstract vibration) => vibration switch
        {
            DefaultVibrationImplementation implementation => implementation.PlatformImpl,
            SelectionHapticVibrationImplementation implementation => implementation.PlatformImpl,
            SuccessHapticVibrationImplementation implementation => implementation.PlatformImpl,
            _ => null,
        };
    }
}
