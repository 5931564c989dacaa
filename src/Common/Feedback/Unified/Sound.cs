using Evsanix.DataCapture.Core.Additions;
using Evsanix.DataCapture.Core.Common.Feedback.Unified.Shared;

namespace Evsanix.DataCapture.Core.Common.Feedback.Unified
{
    /// <summary>
    /// A sound that feedback plays: the default one, or one from a source.
    /// </summary>
    public class Sound
    {
        private readonly SoundAbstract implementation;

        internal Sound(SoundAbstract implementation)
        {
            this.implementation = implementation.RequireNotNull(nameof(implementation));
        }

        public Sound()
        {
            implementation = SoundFactory.Create(this);
        }

        /// <summary>
        /// A sound played from the given source; the source is passed on unchecked.
        /// </summary>
        public Sound(string source)
        {
            implementation = SoundFactory.Create(this, source);
        }

        public static bool IsSupported => SoundFactory.IsSupported;

        internal SoundAbstract Current => implementation ?? throw ArgumentValidation.NotImplementedInReferenceAssembly();
    }
}
