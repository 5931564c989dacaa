/*
 * Uses the shared native SelectionHapticFeedback value no matter what is passed in. It then
 * records, in DependencyRegistry<Vibration>, that native value against the public Vibration given
 * to the constructor.
 */
namespace Evsanix.DataCapture.Core.Common.Feedback.Unified.Implementation
{
    using Evsanix.DataCapture.Core.Capture.Unified.Implementation;
    using Evsanix.DataCapture.Core.Common.Feedback.Unified.Shared;

    /// <summary>
    /// Wraps a native selection-haptic vibration, mapped back to its public Vibration.
    /// </summary>
    internal class SelectionHapticVibrationImplementation : VibrationAbstract
    {
        public Core.Common.Feedback.Vibration PlatformImpl { get; private set; }

        public SelectionHapticVibrationImplementation(Vibration vibration) : base()
        {
            PlatformImpl = Core.Common.Feedback.Vibration.SelectionHapticFeedback;
            // Registration happens as part of construction, so every instance adds an entry under
            // the same static native key.
            DependencyRegistry<Vibration>.Add(PlatformImpl, vibration);
        }
    }
}
