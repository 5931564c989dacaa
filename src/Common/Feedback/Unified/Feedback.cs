using Evsanix.DataCapture.Core.Additions;
using Evsanix.DataCapture.Core.Common.Feedback.Unified.Shared;

namespace Evsanix.DataCapture.Core.Common.Feedback.Unified
{
    /// <summary>
    /// Feedback made of a sound and a vibration, played together by Emit.
    /// </summary>
    public class Feedback
    {
        private readonly FeedbackAbstract implementation;

        internal Feedback(FeedbackAbstract implementation)
        {
            this.implementation = implementation.RequireNotNull(nameof(implementation));
        }

        /// <summary>
        /// The default feedback of the platform.
        /// </summary>
        public Feedback()
        {
            implementation = Factory.Create(this);
        }

        /// <summary>
        /// Feedback that plays the given vibration and sound; either may be null.
        /// </summary>
        public Feedback(Vibration vibration, Sound sound)
        {
            implementation = Factory.Create(vibration, sound, this);
        }

        public static FeedbackFactory Factory { get; set; } = new FeedbackFactory();

        public static bool IsSupported => Factory.IsSupported;

        public Sound Sound => Current.Sound;

        public Vibration Vibration => Current.Vibration;

        public void Emit()
        {
            Current.Emit();
        }

        public void Release()
        {
            Current.Release();
        }

        internal FeedbackAbstract Current => implementation ?? throw ArgumentValidation.NotImplementedInReferenceAssembly();
    }
}
