/*
 * Renaming a member breaks EnumConversions, which matches platform members by name.
 */
namespace Evsanix.DataCapture.Core.Source.Unified
{
    public enum FocusGestureStrategy
    {
        None,
        Manual,
        AutoOnLocation,
    }
}
