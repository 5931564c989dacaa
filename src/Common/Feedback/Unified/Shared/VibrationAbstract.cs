/*
 * Base type for vibration implementations. Its only member is the Type enum that VibrationFactory
 * switches on.
 */
namespace Evsanix.DataCapture.Core.Common.Feedback.Unified.Shared
{
    internal abstract class VibrationAbstract
    {
        internal enum Type
        {
            Default,
            SelectionHaptic,
            SuccessHaptic,
        }
    }
}
