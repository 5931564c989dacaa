/*
 * Read-only public wrapper for an encoding name and a start and end index. The values come from an
 * EncodingRangeAbstract that only assembly code can supply, normally through EncodingRangeFactory.
 * The constructor rejects null, and the field is readonly, so for any instance built here the
 * throwing fallback in Current is never reached.
 */
using Evsanix.DataCapture.Core.Additions;
using Evsanix.DataCapture.Core.Common.Buffer.Unified.Implementation;
using Evsanix.DataCapture.Core.Common.Buffer.Unified.Shared;

namespace Evsanix.DataCapture.Core.Common.Buffer.Unified
{
    public class EncodingRange
    {
        private readonly EncodingRangeAbstract implementation;

        internal EncodingRange(EncodingRangeAbstract implementation)
        {
            this.implementation = implementation.RequireNotNull(nameof(implementation));
        }

        /// <summary>
        /// Unlike the internal factories elsewhere in this code, this one has a public setter, so
        /// any caller can replace the factory used to wrap native ranges.
        /// </summary>
        public static EncodingRangeFactory Factory { get; set; } = new EncodingRangeFactory();

        public static bool IsSupported => Factory.IsSupported;

        public string IanaName => Current.IanaName;

        public uint StartIndex => Current.StartIndex;

        public uint EndIndex => Current.EndIndex;

        internal EncodingRangeAbstract Current => implementation ?? throw ArgumentValidation.NotImplementedInReferenceAssembly();
    }
}
