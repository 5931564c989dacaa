/*
 * EnumConversions converts these to and from the platform enum by member name.
 */
namespace Evsanix.DataCapture.Core.Source.Unified
{
    public enum FrameSourceState
    {
        Off,
        On,
        Starting,
        Stopping,
    }
}
