/*
 * Contract that every encoding-range adapter fills: an encoding name plus a start and end index.
 */
namespace Evsanix.DataCapture.Core.Common.Buffer.Unified.Shared
{
    internal abstract class EncodingRangeAbstract
    {
        public abstract string IanaName { get; }

        public abstract uint StartIndex { get; }

        public abstract uint EndIndex { get; }
    }
}
