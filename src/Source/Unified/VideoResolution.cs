/*
 * Auto is member zero, the default; EnumConversions maps members by name.
 */
namespace Evsanix.DataCapture.Core.Source.Unified
{
    public enum VideoResolution
    {
        Auto,
        Hd,
        FullHd,
        Uhd4k,
    }
}
