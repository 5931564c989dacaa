/*
 * Exposes the version string through a single shared DataCaptureVersionAbstract created on first
 * use.
 */
using System;
using System.Threading;
using Evsanix.DataCapture.Core.Additions;
using Evsanix.DataCapture.Core.Capture.Unified.Shared;

namespace Evsanix.DataCapture.Core.Capture.Unified
{
    public class DataCaptureVersion
    {
        internal static DataCaptureVersionFactory Factory { get; set; } = new DataCaptureVersionFactory();

        public static bool IsSupported => Factory.IsSupported;

        public static string Version => Current.Version;

        /// <summary>
        /// PublicationOnly lets several threads run Factory.Create at once, and the first result to
        /// finish is the one kept. An exception is not cached, so the next access tries again. A
        /// null result is cached, though, and Current then throws on every read.
        /// </summary>
        private static readonly Lazy<DataCaptureVersionAbstract> implementation =
            new Lazy<DataCaptureVersionAbstract>(() => Factory.Create(), LazyThreadSafetyMode.PublicationOnly);

        internal static DataCaptureVersionAbstract Current => implementation.Value ?? throw ArgumentValidation.NotImplementedInReferenceAssembly();
    }
}
