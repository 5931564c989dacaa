/*
 * Off is member zero, the default; it is converted to the platform enum by name.
 */
namespace Evsanix.DataCapture.Core.Source.Unified
{
    public enum TorchState
    {
        Off,
        On,
    }
}
