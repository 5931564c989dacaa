namespace Evsanix.DataCapture.Core.Capture.Unified.Shared
{
    /// <summary>
    /// Platform-neutral contract behind DataCaptureContextBuilder; each setter returns the builder
    /// to use next.
    /// </summary>
    internal abstract class DataCaptureContextBuilderAbstract
    {
        public abstract DataCaptureContextBuilderAbstract DeviceName(string deviceName);

        public abstract DataCaptureContextBuilderAbstract ExternalId(string externalId);

        public abstract DataCaptureContextBuilderAbstract Settings(DataCaptureContextSettings settings);

        public abstract DataCaptureContextAbstract Build(DataCaptureContext context);
    }
}
