/*
 * Converts each unified camera enum to its platform counterpart and back by member name, not by
 * number, through one generic helper. Every enum here has both a FromNative and a ToNative
 * extension, so callers can write state.ToNative() or value.FromNative().
 */
using System;

namespace Evsanix.DataCapture.Core.Source.Unified.Implementation
{
    /// <summary>
    /// Converts between the unified enums and the platform enums of the same names, value by name.
    /// </summary>
    internal static class EnumConversions
    {
        /// <summary>
        /// ToString gives the member name, which Enum.Parse looks up case-sensitively in TResult,
        /// so WorldFacing maps to WorldFacing even if the two enums order their members
        /// differently. A name that TResult lacks throws ArgumentException. An undefined number
        /// such as 7 prints as "7" and parses to the numeric 7 without being rejected.
        /// </summary>
        private static TResult Convert<TResult>(Enum value) where TResult : struct, Enum =>
            Enum.Parse<TResult>(value.ToString());

        public static FrameSourceState FromNative(this Core.Source.FrameSourceState value) => Convert<FrameSourceState>(value);

        public static Core.Source.FrameSourceState ToNative(this FrameSourceState value) => Convert<Core.Source.FrameSourceState>(value);

        public static TorchState FromNative(this Core.Source.TorchState value) => Convert<TorchState>(value);

        public static Core.Source.TorchState ToNative(this TorchState value) => Convert<Core.Source.TorchState>(value);

        public static CameraPosition FromNative(this Core.Source.CameraPosition value) => Convert<CameraPosition>(value);

        public static Core.Source.CameraPosition ToNative(this CameraPosition value) => Convert<Core.Source.CameraPosition>(value);

        public static VideoResolution FromNative(this Core.Source.VideoResolution value) => Convert<VideoResolution>(value);

        public static Core.Source.VideoResolution ToNative(this VideoResolution value) => Convert<Core.Source.VideoResolution>(value);

        public static FocusGestureStrategy FromNative(this Core.Source.FocusGestureStrategy value) => Convert<FocusGestureStrategy>(value);

        public static Core.Source.FocusGestureStrategy ToNative(this FocusGestureStrategy value) => Convert<Core.Source.FocusGestureStrategy>(value);
    }
}
