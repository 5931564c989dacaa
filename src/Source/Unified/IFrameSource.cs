namespace Evsanix.DataCapture.Core.Source.Unified
{
    /// <summary>
    /// A source of frames, such as a Camera, that a capture context can use.
    /// </summary>
    public interface IFrameSource
    {
    }
}
