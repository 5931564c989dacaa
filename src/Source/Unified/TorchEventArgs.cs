using System;

namespace Evsanix.DataCapture.Core.Source.Unified {
    /// <summary>
    /// Event arguments for torch events.
    /// </summary>
    public class TorchEventArgs : EventArgs
    {
        /// <summary>
        /// State already converted from the native torch enum.
        /// </summary>
        public TorchState State { get; }
        
        public TorchEventArgs(TorchState state)
        {
            this.State = state;
        }
    }
}
