/*
 * Name-keyed property bag that forwards reads and writes to an implementation created by the
 * static Factory when the object is constructed, so each instance has its own. Names are
 * null-checked before forwarding. Values pass through unchanged, so SetProperty accepts null. The
 * typed getter, the untyped getter and TryGetProperty all forward to the implementation, which
 * decides what to do with a missing name or a type mismatch.
 */
using Evsanix.DataCapture.Core.Additions;
using Evsanix.DataCapture.Core.Capture.Unified.Shared;

namespace Evsanix.DataCapture.Core.Capture.Unified
{
    public class DataCaptureContextSettings
    {
        internal static DataCaptureContextSettingsFactory Factory { get; set; } = new DataCaptureContextSettingsFactory();

        public static bool IsSupported => Factory.IsSupported;

        public DataCaptureContextSettings()
        {
            implementation = Factory.Create();
        }

        private readonly DataCaptureContextSettingsAbstract implementation;

        public object GetProperty(string name)
        {
            return Current.GetProperty(name.RequireNotNull(nameof(name)));
        }

        public void SetProperty(string name, object value)
        {
            Current.SetProperty(name.RequireNotNull(nameof(name)), value);
        }

        public T GetProperty<T>(string name)
        {
            return Current.GetProperty<T>(name.RequireNotNull(nameof(name)));
        }

        public bool TryGetProperty<T>(string name, out T result)
        {
            return Current.TryGetProperty(name.RequireNotNull(nameof(name)), out result);
        }

        internal DataCaptureContextSettingsAbstract Current => implementation ?? throw ArgumentValidation.NotImplementedInReferenceAssembly();
    }
}
