/*
 * Wraps a platform-neutral VibrationAbstract. The caller either supplies one, which is checked for
 * null, or VibrationFactory builds one for one of three kinds and is handed this wrapper. Internal
 * code reaches the implementation through Current.
 */
using Evsanix.DataCapture.Core.Additions;
using Evsanix.DataCapture.Core.Common.Feedback.Unified.Shared;

namespace Evsanix.DataCapture.Core.Common.Feedback.Unified
{
    /// <summary>
    /// A vibration that feedback plays; each static property gives a new one of its kind.
    /// </summary>
    public class Vibration
    {
        private readonly VibrationAbstract implementation;

        internal Vibration(VibrationAbstract implementation)
        {
            this.implementation = implementation.RequireNotNull(nameof(implementation));
        }

        private Vibration(VibrationAbstract.Type type)
        {
            implementation = VibrationFactory.Create(this, type);
        }

        public static Vibration DefaultVibration => new Vibration(VibrationAbstract.Type.Default);

        public static Vibration SelectionHapticVibration => new Vibration(VibrationAbstract.Type.SelectionHaptic);

        public static Vibration SuccessHapticVibration => new Vibration(VibrationAbstract.Type.SuccessHaptic);

        public static bool IsSupported => VibrationFactory.IsSupported;

        /// <summary>
        /// The factory's result is stored unchecked, so a null from it shows up only here, as the
        /// exception ArgumentValidation gives, not at construction.
        /// </summary>
        internal VibrationAbstract Current => implementation ?? throw ArgumentValidation.NotImplementedInReferenceAssembly();
    }
}
