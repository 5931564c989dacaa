namespace Evsanix.DataCapture.Core.Capture.Unified.Implementation
{
    /// <summary>
    /// Native mode that stands for one of the caller's own modes in the native context.
    /// </summary>
    internal class DataCaptureModeRedirector :
        Evsanix.DataCapture.Core.Unified.Implementation.PlatformBase, Core.Capture.IDataCaptureMode
    {
        internal DataCaptureModeRedirector(IDataCaptureMode mode)
        {
            Mode = mode;
        }

        internal IDataCaptureMode Mode { get; }
    }
}
