/*
 * Creates sound implementations through static delegates, with or without a source string. It also
 * wraps a native sound in a public Sound and registers the pair in DependencyRegistry in both
 * directions, so either object can be found from the other.
 */
using System;

namespace Evsanix.DataCapture.Core.Common.Feedback.Unified.Shared
{
    using Evsanix.DataCapture.Core.Additions;
    using Evsanix.DataCapture.Core.Capture.Unified.Implementation;
    using Evsanix.DataCapture.Core.Common.Feedback.Unified.Implementation;

    internal class SoundFactory
    {
        private static readonly Func<Sound, SoundAbstract> creator =
            (sound) => new SoundImplementation(sound);

        private static readonly Func<Sound, string, SoundAbstract> creator_with_source =
            (sound, source) => new SoundImplementation(sound, source);

        /// <summary>
        /// Checks only the plain creator. The source-taking delegate is also readonly and
        /// initialised, so both are present.
        /// </summary>
        public static bool IsSupported => creator != null;

        public static SoundAbstract Create(Sound sound) => creator?.Invoke(sound);

        public static SoundAbstract Create(Sound sound, string source) => creator_with_source?.Invoke(sound, source);

        /// <summary>
        /// Calls SoundImplementation directly rather than going through the delegates. The native
        /// instance is null-checked before it is wrapped or registered.
        /// </summary>
        public static Sound Create(Core.Common.Feedback.Sound nativeInstance)
        {
            var sound = new Sound(new SoundImplementation(nativeInstance.RequireNotNull(nameof(nativeInstance))));
            DependencyRegistry<Sound>.Add(nativeInstance, sound);
            DependencyRegistry<Core.Common.Feedback.Sound>.Add(sound, nativeInstance);

            return sound;
        }
    }
}
