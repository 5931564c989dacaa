/*
 * Full is member zero, so it is the default value.
 */
namespace Evsanix.DataCapture.Core.Source.Unified
{
    public enum FocusRange
    {
        Full,
        Near,
        Far,
    }
}
