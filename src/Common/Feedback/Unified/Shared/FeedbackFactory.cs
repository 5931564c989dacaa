/*
 * Creates feedback implementations through two static delegates and wraps native feedback objects.
 * The overload taking a vibration and a sound unwraps each one to its Current implementation. A
 * null vibration or sound therefore reaches FeedbackImplementation as null instead of failing.
 */
using System;

namespace Evsanix.DataCapture.Core.Common.Feedback.Unified.Shared
{
    using Evsanix.DataCapture.Core.Additions;
    using Evsanix.DataCapture.Core.Capture.Unified.Implementation;
    using Evsanix.DataCapture.Core.Common.Feedback.Unified.Implementation;

    public class FeedbackFactory
    {
        private static readonly Func<Feedback, FeedbackAbstract> creator =
            (feedback) => new FeedbackImplementation(feedback);

        private static readonly Func<Vibration, Sound, Feedback, FeedbackAbstract> creator_with_vibration_and_sound =
            (vibration, sound, feedback) => new FeedbackImplementation(vibration?.Current, sound?.Current, feedback);

        /// <summary>
        /// Both delegates are readonly static fields initialised with lambdas, so this evaluates to
        /// true unless a subclass overrides it.
        /// </summary>
        public virtual bool IsSupported => creator != null && creator_with_vibration_and_sound != null;

        internal virtual FeedbackAbstract Create(Feedback feedback) => creator?.Invoke(feedback);

        internal virtual FeedbackAbstract Create(Vibration vibration, Sound sound, Feedback feedback) => creator_with_vibration_and_sound?.Invoke(vibration, sound, feedback);

        /// <summary>
        /// Builds FeedbackImplementation directly instead of going through the delegates, so
        /// overriding the virtual Create methods does not change this path. Both directions are
        /// registered, so the native object can be found from the public one and the public object
        /// from the native one.
        /// </summary>
        public static Feedback Create(Core.Common.Feedback.Feedback nativeInstance)
        {
            var feedback = new Feedback(new FeedbackImplementation(nativeInstance.RequireNotNull(nameof(nativeInstance))));
            
            DependencyRegistry<Feedback>.Add(nativeInstance, feedback);
            DependencyRegistry<Core.Common.Feedback.Feedback>.Add(feedback, nativeInstance);

            return feedback;
        }
    }
}
