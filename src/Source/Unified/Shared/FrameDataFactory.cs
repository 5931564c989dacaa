/*
 * Gives shared code one call that wraps a native frame data object in a new unified
 * FrameDataImplementation.
 */
using Evsanix.DataCapture.Core.Data.Unified;
using Evsanix.DataCapture.Core.Data.Unified.Implementation;

namespace Evsanix.DataCapture.Core.Source.Unified.Shared
{
    public static class FrameDataFactory
    {
        public static IFrameData Create(Core.Data.IFrameData frameData)
        {
            return new FrameDataImplementation(frameData);
        }
    }
}
