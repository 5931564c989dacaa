using System;

namespace Evsanix.DataCapture.Core.Common.Feedback.Unified.Shared
{
    using Evsanix.DataCapture.Core.Additions;
    using Evsanix.DataCapture.Core.Common.Feedback.Unified.Implementation;

    /// <summary>
    /// Creates vibration wrappers by type and links each one to its native counterpart.
    /// </summary>
    internal class VibrationFactory
    {
        private static readonly Func<Vibration, VibrationAbstract> creator_default =
            (vibration) => new DefaultVibrationImplementation(vibration);

        /// <summary>
        /// Never assigned, so Create returns null for SelectionHaptic.
        /// </summary>
        private static readonly Func<Vibration, VibrationAbstract> creator_selectionhaptic;

        /// <summary>
        /// Never assigned, so Create returns null for SuccessHaptic.
        /// </summary>
        private static readonly Func<Vibration, VibrationAbstract> creator_successhaptic;

        /// <summary>
        /// Reflects only the default creator, so true here does not mean the haptic types work.
        /// </summary>
        public static bool IsSupported => creator_default != null;

        /// <summary>
        /// An enum value outside the declared three, for example a cast integer, throws
        /// NotSupportedException.
        /// </summary>
        public static VibrationAbstract Create(Vibration vibration, VibrationAbstract.Type type) => type switch
        {
            VibrationAbstract.Type.Default => creator_default?.Invoke(vibration),
            VibrationAbstract.Type.SelectionHaptic => creator_selectionhaptic?.Invoke(vibration),
            VibrationAbstract.Type.SuccessHaptic => creator_successhaptic?.Invoke(vibration),
            _ => throw new NotSupportedException("Unrecognized vibration type")
        };

        /// <summary>
        /// Always wraps the native vibration as the default type, whatever kind it is.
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
