/*
 * Read-only public view of a context status: message, numeric code and validity. The constructor
 * rejects a null implementation, and these properties read the field directly, so no
 * reference-assembly fallback is needed.
 */
using Evsanix.DataCapture.Core.Additions;
using Evsanix.DataCapture.Core.Common.Unified.Shared;

namespace Evsanix.DataCapture.Core.Common.Unified
{
    public class ContextStatus
    {
        private readonly ContextStatusAbstract implementation;

        internal ContextStatus(ContextStatusAbstract implementation)
        {
            this.implementation = implementation.RequireNotNull(nameof(implementation));
        }

        public string Message => implementation.Message;

        public uint Code => implementation.Code;

        /// <summary>
        /// Public Valid reads the abstract's IsValid.
        /// </summary>
        public bool Valid => implementation.IsValid;
    }
}
