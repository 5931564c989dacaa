/*
 * Wraps a native sound. The two constructors that take a public Sound register it against the
 * native sound they create or reuse. Wrapping an existing native sound registers nothing.
 */
namespace Evsanix.DataCapture.Core.Common.Feedback.Unified.Implementation
{
    using Evsanix.DataCapture.Core.Additions;
    using Evsanix.DataCapture.Core.Capture.Unified.Implementation;
    using Evsanix.DataCapture.Core.Common.Feedback.Unified.Shared;

    /// <summary>
    /// Wraps a native sound; a new one is mapped back to its public Sound.
    /// </summary>
    internal class SoundImplementation : SoundAbstract
    {
        public Core.Common.Feedback.Sound PlatformImpl { get; private set; }

        public SoundImplementation(Sound sound)
        {
            PlatformImpl = Core.Common.Feedback.Sound.DefaultSound;
            // The native default sound is shared, and Add replaces any earlier entry, so the
            // public Sound created last this way is the one that lookups find.
            DependencyRegistry<Sound>.Add(PlatformImpl, sound);
        }

        public SoundImplementation(Sound sound, string source)
        {
            // A new native sound is made from the source on each call, so two public sounds with
            // the same source map to different native sounds.
            PlatformImpl = new Core.Common.Feedback.Sound(source);
            DependencyRegistry<Sound>.Add(PlatformImpl, sound);
        }

        public SoundImplementation(Core.Common.Feedback.Sound nativeInstance)
        {
            // A null native sound throws ArgumentNullException.
            PlatformImpl = nativeInstance.RequireNotNull(nameof(nativeInstance));
        }
    }
}
