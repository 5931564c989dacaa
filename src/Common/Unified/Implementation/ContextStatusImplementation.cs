/*
 * Adapts a native ContextStatus by keeping the object as given and reading its message, code and
 * validity again on each property access.
 */
using Evsanix.DataCapture.Core.Common.Unified.Shared;

namespace Evsanix.DataCapture.Core.Common.Unified.Implementation
{
    internal class ContextStatusImplementation : ContextStatusAbstract
    {
        public Core.Common.ContextStatus PlatformImpl { get; private set; }

        public ContextStatusImplementation(Core.Common.ContextStatus contextStatus) : base()
        {
            PlatformImpl = contextStatus;
        }

        public override string Message => PlatformImpl.Message;

        /// <summary>
        /// The explicit cast to uint produces the unsigned code type that the abstract declares.
        /// </summary>
        public override uint Code => (uint)PlatformImpl.Code;

        public override bool IsValid => PlatformImpl.Valid;
    }
}
