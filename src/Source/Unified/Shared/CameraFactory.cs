using Evsanix.DataCapture.Core.Source.Unified.Implementation;

namespace Evsanix.DataCapture.Core.Source.Unified.Shared
{
    /// <summary>
    /// Creates camera implementations; each Create gives null when the device has no such camera.
    /// </summary>
    internal class CameraFactory
    {
        public bool IsSupported => true;

        public CameraAbstract? Create(Camera camera) => Existing(new CameraImplementation(camera));

        public CameraAbstract? Create(Camera camera, CameraSettings settings) => Existing(new CameraImplementation(camera, settings));

        public CameraAbstract? Create(Camera camera, CameraPosition position) => Existing(new CameraImplementation(camera, position));

        private static CameraAbstract? Existing(CameraImplementation implementation) =>
            implementation.PlatformImpl != null ? implementation : null;
    }
}
