namespace Evsanix.DataCapture.Core.Data.Unified
{
    /// <summary>
    /// One frame handed out by a frame source.
    /// </summary>
    public interface IFrameData
    {
    }
}
