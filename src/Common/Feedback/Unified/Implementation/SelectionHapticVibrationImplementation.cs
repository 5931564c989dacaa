namespace Evsanix.DataCapture.Core.Common.Feedback.Unified.Implementation
{
    using Evsanix.DataCapture.Core.Common.Feedback.Unified.Shared;
    using Evsanix.DataCapture.Core.Common.Feedback.Unified.Implementation;

    /// <summary>
    /// Wraps a native selection-haptic vibration; the constructor ignores its argument, so
    /// PlatformImpl stays null here.
    /// </summary>
    internal class SelectionHapticVibrationImplementation : VibrationAbstract
    {
        public Core.Common.Feedback.Vibration PlatformImpl { get; private set; }

        public SelectionHapticVibrationImplementation(Vibration vibration) : base()
        {
        }
    }
}
