/*
 * Holds a possibly null platform frame behind the unified IFrameData, stored exactly as given.
 */
namespace Evsanix.DataCapture.Core.Data.Unified.Implementation
{
    /// <summary>
    /// Wraps a native frame.
    /// </summary>
    internal class FrameDataImplementation : IFrameData
    {
        public Core.Data.IFrameData? PlatformImpl { get; private set; }

        public FrameDataImplementation(Core.Data.IFrameData? frameData)
        {
            PlatformImpl = frameData;
        }
    }
}
