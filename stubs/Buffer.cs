// Stand-in for the platform SDK's encoding range, not the SDK itself.
namespace Evsanix.DataCapture.Core.Common.Buffer;

public record EncodingRange(string IanaName, int StartIndex, int EndIndex);
