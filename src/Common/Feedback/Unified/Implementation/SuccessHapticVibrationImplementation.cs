namespace Evsanix.DataCapture.Core.Common.Feedback.Unified.Implementation
{
    using Evsanix.DataCapture.Core.Common.Feedback.Unified.Shared;
    using Evsanix.DataCapture.Core.Common.Feedback.Unified.Implementation;

    /// <summary>
    /// Wraps a native success-haptic vibration; the constructor ignores its argument, so
    /// PlatformImpl stays null here.
    /// </summary>
    internal class SuccessHapticVibrationImplementation : VibrationAbstract
    {
        public Core.Common.Feedback.Vibration PlatformImpl { get; private set; }

        public SuccessHapticVibrationImplementation(Vibration vibration) : base()
        {
        }
    }
}
