namespace Evsanix.DataCapture.Core.Capture.Unified
{
    /// <summary>
    /// A mode that a capture context runs, such as one that reads codes; callers hand in their own.
    /// </summary>
    public interface IDataCaptureMode
    {
    }
}
