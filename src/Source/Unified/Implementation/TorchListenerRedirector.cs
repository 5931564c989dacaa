/*
 * Implements the native torch listener and forwards each torch state change to a unified listener,
 * after converting the native state to the unified enum with FromNative.
 */
using Evsanix.DataCapture.Core.Capture.Unified.Implementation;
using Evsanix.DataCapture.Core.Source.Unified.Shared;

namespace Evsanix.DataCapture.Core.Source.Unified.Implementation
{
    using Core.Source;

    internal class TorchListenerRedirector :
        Evsanix.DataCapture.Core.Unified.Implementation.PlatformBase, ITorchListener
    {
        private Unified.ITorchListener listener;

        internal TorchListenerRedirector(Unified.ITorchListener listener)
        {
            this.listener = listener;
        }

        public void OnTorchStateChanged(TorchState state)
        {
            listener.OnTorchStateChanged(state.FromNative());
        }
    }
}
