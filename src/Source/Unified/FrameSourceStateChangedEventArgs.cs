using System;

namespace Evsanix.DataCapture.Core.Source.Unified
{
    /// <summary>
    /// Information about a state change in an <see cref="IFrameSource"/>.
    /// </summary>
    public class FrameSourceStateChangedEventArgs : EventArgs {
        /// <summary>
        /// The unified source that changed state; it is not checked for null.
        /// </summary>
        public IFrameSource Source { get; }

        /// <summary>
        /// The new state that the frame source has switched to.
        /// </summary>
        public FrameSourceState NewState { get; }

        public FrameSourceStateChangedEventArgs(IFrameSource source, FrameSourceState newState)
        {
            this.Source = source;
            this.NewState = newState;
        }
    }
}
