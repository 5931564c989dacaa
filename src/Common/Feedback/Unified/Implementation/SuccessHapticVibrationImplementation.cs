/*
 * Always wraps the shared native SuccessHapticFeedback value, then registers that value against
 * the public Vibration passed to the constructor in DependencyRegistry<Vibration>.
 */
namespace Evsanix.DataCapture.Core.Common.Feedback.Unified.Implementation
{
    using Evsanix.DataCapture.Core.Capture.Unified.Implementation;
    using Evsanix.DataCapture.Core.Common.Feedback.Unified.Shared;

    /// <summary>
    /// Wraps a native success-haptic vibration, mapped back to its public Vibration.
    /// </summary>
    internal class SuccessHapticVibrationImplementation : VibrationAbstract
    {
        public Core.Common.Feedback.Vibration PlatformImpl { get; private set; }

        public SuccessHapticVibrationImplementation(Vibration vibration) : base()
        {
            PlatformImpl = Core.Common.Feedback.Vibration.SuccessHapticFeedback;
            // Registration is a side effect of construction, and each new instance adds an entry
            // under the same native key.
            DependencyRegistry<Vibration>.Add(PlatformImpl, vibration);
        }
    }
}
