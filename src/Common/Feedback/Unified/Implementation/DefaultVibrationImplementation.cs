/*
 * Wraps the native default vibration. The constructor that takes a public Vibration maps the
 * shared native default back to that public object. Because Add replaces any earlier entry, the
 * public Vibration created last is the one that lookups return. The native constructor registers
 * nothing.
 */
namespace Evsanix.DataCapture.Core.Common.Feedback.Unified.Implementation
{
    using Evsanix.DataCapture.Core.Additions;
    using Evsanix.DataCapture.Core.Capture.Unified.Implementation;
    using Evsanix.DataCapture.Core.Common.Feedback.Unified.Shared;

    /// <summary>
    /// Wraps a native default vibration, mapped back to its public Vibration.
    /// </summary>
    internal class DefaultVibrationImplementation : VibrationAbstract
    {
        public Core.Common.Feedback.Vibration PlatformImpl { get; private set; }

        public DefaultVibrationImplementation(Vibration vibration)
        {
            PlatformImpl = Core.Common.Feedback.Vibration.DefaultVibration;
            // Registering the mapping lets a feedback's Vibration property return this public
            // object instead of building another wrapper.
            DependencyRegistry<Vibration>.Add(PlatformImpl, vibration);
        }

        public DefaultVibrationImplementation(Core.Common.Feedback.Vibration nativeInstance)
        {
            PlatformImpl = nativeInstance.RequireNotNull(nameof(nativeInstance));
        }
    }
}
