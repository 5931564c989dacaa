/*
 * Contract for feedback implementations: they expose the sound and vibration in use and provide
 * emit and release operations.
 */
namespace Evsanix.DataCapture.Core.Common.Feedback.Unified.Shared
{
    internal abstract class FeedbackAbstract 
    {
        public abstract Sound Sound { get; }
        public abstract Vibration Vibration { get; }

        public abstract void Emit();

        public abstract void Release();
    }
}
