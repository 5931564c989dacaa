// Stand-in for the platform SDK's licence information, not the SDK itself. The stand-in's licence
// check always refuses, so no LicenseInfo is ever made.
namespace Evsanix.DataCapture.Core.License;

public sealed class LicenseInfo
{
    private LicenseInfo() { }
}
