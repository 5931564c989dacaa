/*
 * EnumConversions maps each member to the platform member of the same name.
 */
namespace Evsanix.DataCapture.Core.Source.Unified
{
    public enum CameraPosition
    {
        WorldFacing,
        UserFacing,
        Unspecified,
    }
}
