/*
 * Selects a vibration implementation from VibrationAbstract.Type through three static delegates,
 * and wraps native vibrations. The native-wrapping Create always builds a
 * DefaultVibrationImplementation, whichever native vibration it is given. It then registers the
 * public and native objects against each other in both directions. The haptic implementations do
 * their own registration inside their constructors.
 */
using System;

namespace Evsanix.DataCapture.Core.Common.Feedback.Unified.Shared
{
    using Evsanix.DataCapture.Core.Additions;
    using Evsanix.DataCapture.Core.Capture.Unified.Implementation;
    using Evsanix.DataCapture.Core.Common.Feedback.Unified.Implementation;

    internal class VibrationFactory
    {
        private static readonly Func<Vibration, VibrationAbstract> creator_default =
            (vibration) => new DefaultVibrationImplementation(vibration);

        private static readonly Func<Vibration, VibrationAbstract> creator_selectionhaptic =
            (vibration) => new SelectionHapticVibrationImplementation(vibration);

        private static readonly Func<Vibration, VibrationAbstract> creator_successhaptic =
            (vibration) => new SuccessHapticVibrationImplementation(vibration);

        /// <summary>
        /// Reflects only the default creator.
        /// </summary>
        public static bool IsSupported => creator_default != null;

        /// <summary>
        /// Worked case: Type.SuccessHaptic runs creator_successhaptic, which builds a
        /// SuccessHapticVibrationImplementation. That constructor binds the shared native success
        /// value. A value outside the three named members, such as (VibrationAbstract.Type)3,
        /// reaches the discard arm and throws NotSupportedException.
        /// </summary>
        public static VibrationAbstract Create(Vibration vibration, VibrationAbstract.Type type) => type switch
        {
            VibrationAbstract.Type.Default => creator_default?.Invoke(vibration),
            VibrationAbstract.Type.SelectionHaptic => creator_selectionhaptic?.Invoke(vibration),
            VibrationAbstract.Type.SuccessHaptic => creator_successhaptic?.Invoke(vibration),
            _ => throw new NotSupportedException("Unrecognized vibration type")
        };

        /// <summary>
        /// The native instance is null-checked before anything is registered, so a null input
        /// leaves the registry untouched.
        /// </summary>
        public static Vibration Create(Core.Common.Feedback.Vibration nativeInstance)
        {
            var vibration = new Vibration(new DefaultVibrationImplementation(nativeInstance.RequireNotNull(nameof(nativeInstance))));
            DependencyRegistry<Vibration>.Add(nativeInstance, vibration);
            DependencyRegistry<Core.Common.Feedback.Vibration>.Add(vibration, nativeInstance);

            return vibration;
        }
    }
}
