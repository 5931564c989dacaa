using Evsanix.DataCapture.Core.Additions;

namespace Evsanix.DataCapture.Core.License.Unified
{
    /// <summary>
    /// Licence information of a capture context, over the platform's.
    /// </summary>
    public class LicenseInfo
    {
        internal LicenseInfo(Core.License.LicenseInfo nativeInstance)
        {
            PlatformImpl = nativeInstance.RequireNotNull(nameof(nativeInstance));
        }

        internal Core.License.LicenseInfo PlatformImpl { get; }
    }
}
