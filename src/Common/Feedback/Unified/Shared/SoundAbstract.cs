/*
 * Empty base type that SoundFactory returns for sound implementations.
 */
namespace Evsanix.DataCapture.Core.Common.Feedback.Unified.Shared
{
    internal abstract class SoundAbstract
    {
    }
}
