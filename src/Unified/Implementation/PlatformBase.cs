namespace Evsanix.DataCapture.Core.Unified.Implementation
{
    /// <summary>
    /// Base of the objects that this library hands to the platform, such as listener redirectors.
    /// </summary>
    internal abstract class PlatformBase
    {
    }
}
