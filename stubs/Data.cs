// Stand-in for the platform SDK's frame data, not the SDK itself.
namespace Evsanix.DataCapture.Core.Data;

public interface IFrameData { }
