/*
 * Contract for status adapters: a message, an unsigned code and a validity flag.
 */
namespace Evsanix.DataCapture.Core.Common.Unified.Shared
{
    internal abstract class ContextStatusAbstract
    {
        public abstract string Message { get; }

        public abstract uint Code { get; }

        public abstract bool IsValid { get; }
    }
}
