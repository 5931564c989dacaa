using System;

namespace Evsanix.DataCapture.Core.Additions
{
    /// <summary>
    /// Argument checks shared by the public classes and their implementations.
    /// </summary>
    public static class ArgumentValidation
    {
        public static T RequireNotNull<T>(this T? value, string name) where T : class
        {
            return value ?? throw new ArgumentNullException(name);
        }

        /// <summary>
        /// The exception that members throw where this platform has no implementation.
        /// </summary>
        public static Exception NotImplementedInReferenceAssembly()
        {
            return new NotImplementedException("This member is not implemented on this platform.");
        }
    }
}
