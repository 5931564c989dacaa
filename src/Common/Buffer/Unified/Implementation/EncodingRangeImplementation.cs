/*
 * Adapts a native buffer EncodingRange to the abstract contract by reading each property from the
 * held native object on every access.
 */
using Evsanix.DataCapture.Core.Additions;
using Evsanix.DataCapture.Core.Common.Buffer.Unified.Shared;

namespace Evsanix.DataCapture.Core.Common.Buffer.Unified.Implementation
{
    internal class EncodingRangeImplementation : EncodingRangeAbstract
    {
        public Core.Common.Buffer.EncodingRange PlatformImpl { get; private set; }

        public EncodingRangeImplementation(Core.Common.Buffer.EncodingRange nativeInstance)
        {
            PlatformImpl = nativeInstance.RequireNotNull(nameof(nativeInstance));
        }

        public override string IanaName => PlatformImpl.IanaName;

        /// <summary>
        /// The explicit cast to uint produces the unsigned index type that the abstract declares.
        /// </summary>
        public override uint StartIndex => (uint)PlatformImpl.StartIndex;

        public override uint EndIndex => (uint)PlatformImpl.EndIndex;
    }
}
