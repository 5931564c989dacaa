/*
 * Wraps native encoding ranges in the public EncodingRange. A null native instance is rejected by
 * the adapter's constructor.
 */
namespace Evsanix.DataCapture.Core.Common.Buffer.Unified.Shared
{
    using Evsanix.DataCapture.Core.Common.Buffer.Unified.Implementation;

    public class EncodingRangeFactory
    {
        /// <summary>
        /// The internal constructor limits instantiation and subclassing to this assembly, even
        /// though the members are public and virtual.
        /// </summary>
        internal EncodingRangeFactory() { }

        public virtual bool IsSupported => true;

        public virtual EncodingRange Create(Core.Common.Buffer.EncodingRange nativeInstance)
        {
            return new EncodingRange(new EncodingRangeImplementation(nativeInstance));
        }
    }
}
