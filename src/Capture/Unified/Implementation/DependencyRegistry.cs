using System.Collections.Concurrent;

namespace Evsanix.DataCapture.Core.Capture.Unified.Implementation
{
    /// <summary>
    /// Maps objects to their counterparts of type T, for example native objects to their public
    /// wrappers. Keys use their default equality, so equal delegates find the same entry.
    /// </summary>
    internal static class DependencyRegistry<T>
    {
        private static readonly ConcurrentDictionary<object, T> entries = new ConcurrentDictionary<object, T>();

        /// <summary>
        /// Replaces any value already mapped to the key.
        /// </summary>
        public static void Add(object key, T value)
        {
            entries[key] = value;
        }

        /// <summary>
        /// Keeps any value already mapped to the key, and then returns false.
        /// </summary>
        public static bool TryAdd(object key, T value)
        {
            return entries.TryAdd(key, value);
        }

        /// <summary>
        /// Throws KeyNotFoundException when nothing is mapped to the key.
        /// </summary>
        public static T Get(object key)
        {
            return entries[key];
        }

        public static bool TryGet(object key, out T? value)
        {
            return entries.TryGetValue(key, out value);
        }
    }
}
