using System;
using Evsanix.DataCapture.Core.Data.Unified;

namespace Evsanix.DataCapture.Core.Source.Unified
{
    /// <summary>
    /// Event arguments for the <see cref="Camera.FrameOutput"/> event.
    /// </summary>
    public class FrameOutputEventArgs : EventArgs
    {
        /// <summary>
        /// The source that emitted the frame.
        /// </summary>
        public IFrameSource Source { get; }

        /// <summary>
        /// The frame output which was updated.
        /// </summary>
        public IFrameData FrameData { get; }

        /// <summary>
        /// Neither argument is checked, so handlers may receive null Source or FrameData.
        /// </summary>
        public FrameOutputEventArgs(IFrameSource source, IFrameData frameData)
        {
            // Source is the unified frame source mapped from the native one, not the native
            // object.
            this.Source = source;
            this.FrameData = frameData;
        }
    }
}
