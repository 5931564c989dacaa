/*
 * Runs through the public capture API once and prints each result to the console. It makes a
 * context from a licence key and a second one through the builder with settings. It then gives the
 * first context a camera as its frame source, switches the camera and its torch on and off, adds
 * and removes a mode, plays a feedback and wraps an encoding range. The event handlers and the
 * Printer listener are attached before the calls that change state, so those changes can be
 * printed. Only the first context is released at the end.
 */
using System;
using Evsanix.DataCapture.Core.Capture.Unified;
using Evsanix.DataCapture.Core.Common.Buffer.Unified;
using Evsanix.DataCapture.Core.Common.Feedback.Unified;
using Evsanix.DataCapture.Core.Common.Unified;
using Evsanix.DataCapture.Core.Data.Unified;
using Evsanix.DataCapture.Core.Source.Unified;

Console.WriteLine($"Version {DataCaptureVersion.Version}, device id {DataCaptureContext.DeviceId}");

var context = DataCaptureContext.ForLicenseKey("my-licence-key");
context.StatusChanged += (sender, args) =>
    Console.WriteLine($"Status: valid {args.Status.Valid}, code {args.Status.Code}, \"{args.Status.Message}\"");

var settings = new DataCaptureContextSettings();
settings.SetProperty("retries", 3);
// Each builder call returns the builder to use next, so the chain carries each returned builder
// forward rather than the first one.
var built = DataCaptureContext.Builder("my-licence-key").DeviceName("till 3").ExternalId("shop-7").Settings(settings).Build();
Console.Write("Context from the builder, ");
built.AddListener(new Printer());

var camera = Camera.GetDefaultCamera();
await camera.ApplySettingsAsync(new CameraSettings { PreferredResolution = VideoResolution.FullHd, ZoomFactor = 1.5f });
// The listener is added before the camera is set, so the frame source change can reach its
// OnFrameSourceChanged.
context.AddListener(new Printer());
await context.SetFrameSourceAsync(camera);
camera.StateChanged += (sender, args) => Console.WriteLine($"Camera state: {args.NewState}");
camera.FrameOutput += (sender, args) => Console.WriteLine("Camera frame received");
camera.AddListener(new Printer());
// The state and frame handlers are attached above, before the camera is switched on, so the switch
// and its frames can be printed.
await camera.SwitchToDesiredStateAsync(FrameSourceState.On);
camera.TorchStateChanged += (sender, args) => Console.WriteLine($"Torch: {args.State}");
camera.DesiredTorchState = TorchState.On;
camera.DesiredTorchState = TorchState.Off;
await camera.SwitchToDesiredStateAsync(FrameSourceState.Off);

var mode = new ScanMode();
context.AddMode(mode);
// Removing the same mode object lets the context find the redirector it made when the mode was
// added.
context.RemoveMode(mode);

new Feedback(Vibration.SuccessHapticVibration, new Sound("beep.wav")).Emit();

var range = EncodingRange.Factory.Create(new Evsanix.DataCapture.Core.Common.Buffer.EncodingRange("UTF-8", 0, 12));
Console.WriteLine($"Encoding range: {range.IanaName} {range.StartIndex}..{range.EndIndex}");

try
{
    // The catch below expects a null key to end in ArgumentNullException.
    DataCaptureContext.ForLicenseKey(null);
}
catch (ArgumentNullException e)
{
    Console.WriteLine($"Caught: {e.Message}");
}

context.Release();

class ScanMode : IDataCaptureMode { }

class Printer : IDataCaptureContextListener, IFrameSourceListener
{
    public void OnStatusChanged(DataCaptureContext context, ContextStatus status) =>
        Console.WriteLine($"Listener status: valid {status.Valid}, code {status.Code}");
    public void OnFrameSourceChanged(DataCaptureContext context, IFrameSource frameSource) => Console.WriteLine($"Listener frame source: {frameSource}");
    public void OnModeAdded(DataCaptureContext context, IDataCaptureMode mode) => Console.WriteLine($"Listener mode added: {mode}");
    public void OnModeRemoved(DataCaptureContext context, IDataCaptureMode mode) => Console.WriteLine($"Listener mode removed: {mode}");
    public void OnFrameOutput(IFrameSource source, IFrameData frame) => Console.WriteLine("Listener frame received");
    public void OnObservationStarted(IFrameSource source) => Console.WriteLine("Listener observing the camera");
    public void OnObservationStopped(IFrameSource source) => Console.WriteLine("Listener stopped observing");
    public void OnStateChanged(IFrameSource source, FrameSourceState newState) => Console.WriteLine($"Listener camera state: {newState}");
}
