/*
 * Checks that the unified capture context passes through to the platform layer. The version and
 * device id must match the platform's own. A context made from any licence key reports an invalid
 * status to handlers and listeners as soon as they subscribe. Frame sources and modes come back as
 * the caller's own objects. ContextRecorder turns each listener callback into a triple of tag,
 * context and payload in Calls, so tests compare slices of that list. FrameRecorder gathers frame
 * callbacks to show that none arrive.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evsanix.DataCapture.Core.Capture.Unified;
using Evsanix.DataCapture.Core.Common.Unified;
using Evsanix.DataCapture.Core.Data.Unified;
using Evsanix.DataCapture.Core.Source.Unified;
using Xunit;

namespace Evsanix.DataCapture.Core.Tests
{
    public class CaptureTests
    {
        [Fact]
        public void VersionAndDeviceIdComeFromThePlatform()
        {
            // The unified version string must equal the platform assembly's version, so the two
            // cannot drift apart.
            Assert.Equal(typeof(Core.Capture.DataCaptureVersion).Assembly.GetName().Version.ToString(), DataCaptureVersion.Version);
            Assert.Equal(Core.Capture.DataCaptureContext.DeviceId, DataCaptureContext.DeviceId);
            Assert.NotEmpty(DataCaptureContext.DeviceId);
        }

        [Fact]
        public void LicenceKeyIsRefusedToHandlersAndListeners()
        {
            var context = DataCaptureContext.ForLicenseKey("any key");
            StatusChangedEventArgs received = null;
            context.StatusChanged += (sender, args) => received = args;
            var listener = new ContextRecorder();
            context.AddListener(listener);

            // No call comes after the subscriptions, so the status must have been delivered when
            // they were made; if it were not, received would still be null and this line would
            // throw.
            Assert.Same(context, received.DataCaptureContext);
            Assert.False(received.Status.Valid);
            Assert.NotEmpty(received.Status.Message);
            // The first triple in Calls is always this status report, which is why later tests
            // read their slices from index 3.
            Assert.Equal(new object[] { "status", context, received.Status.Code }, listener.Calls);
            Assert.Null(context.LicenseInfo);

            var empty = new ContextRecorder();
            DataCaptureContext.ForLicenseKey("").AddListener(empty);
            // Calls[2] holds the status code, so an empty key must give a different code from a
            // non-empty one.
            Assert.NotEqual(received.Status.Code, empty.Calls[2]);
            Assert.Throws<ArgumentNullException>(() => DataCaptureContext.ForLicenseKey(null));
        }

        [Fact]
        public void BuilderMakesARefusedContext()
        {
            var settings = new DataCaptureContextSettings();
            var context = DataCaptureContext.Builder("key").DeviceName("till 3").ExternalId("shop-7").Settings(settings).Build();
            var listener = new ContextRecorder();
            context.AddListener(listener);
            // A context made by the builder also reports its status first when a listener is
            // added.
            Assert.Equal("status", listener.Calls[0]);

            var builder = DataCaptureContext.Builder("key");
            Assert.Throws<ArgumentNullException>(() => builder.DeviceName(null));
            Assert.Throws<ArgumentNullException>(() => builder.ExternalId(null));
            Assert.Throws<ArgumentNullException>(() => builder.Settings(null));
            Assert.Throws<ArgumentNullException>(() => DataCaptureContext.Builder(null));
        }

        [Fact]
        public void SettingsPropertiesReadBackAndApply()
        {
            var settings = new DataCaptureContextSettings();
            settings.SetProperty("retries", 3);
            Assert.Equal(3, settings.GetProperty("retries"));
            // The generic overload returns the stored value typed as int.
            Assert.Equal(3, settings.GetProperty<int>("retries"));
            Assert.True(settings.TryGetProperty("retries", out int retries));
            Assert.Equal(3, retries);
            // A stored int is not converted when a string is asked for, so the lookup fails
            // instead of returning a text form.
            Assert.False(settings.TryGetProperty("retries", out string _));
            Assert.False(settings.TryGetProperty("missing", out int _));
            Assert.Throws<KeyNotFoundException>(() => settings.GetProperty("missing"));

            var context = DataCaptureContext.ForLicenseKey("key");
            context.ApplySettings(settings);
            Assert.Throws<ArgumentNullException>(() => context.ApplySettings(null));
        }

        [Fact]
        public async Task FrameSourceIsTheCallersCamera()
        {
            var context = DataCaptureContext.ForLicenseKey("key");
            var camera = Camera.GetDefaultCamera();
            var changes = new List<(object, FrameSourceChangedEventArgs)>();
            context.FrameSourceChanged += (sender, args) => changes.Add((sender, args));
            var listener = new ContextRecorder();
            context.AddListener(listener);

            await context.SetFrameSourceAsync(camera);
            Assert.Same(camera, context.FrameSource);
            Assert.Same(context, changes[0].Item1);
            Assert.Same(context, changes[0].Item2.DataCaptureContext);
            Assert.Same(camera, changes[0].Item2.FrameSource);
            // GetRange(3, 3) skips the status triple and takes the single source callback.
            Assert.Equal(new object[] { "source", context, camera }, listener.Calls.GetRange(3, 3));

            await context.SetFrameSourceAsync(null);
            Assert.Null(context.FrameSource);
            // Clearing the source still raises FrameSourceChanged, with a null FrameSource.
            Assert.Null(changes[1].Item2.FrameSource);
        }

        [Fact]
        public void ModesAreReportedAsTheCallersObjects()
        {
            var context = DataCaptureContext.ForLicenseKey("key");
            IDataCaptureMode first = new Mode(), second = new Mode();
            var events = new List<object>();
            EventHandler<ModeChangedEventArgs> Record(string name) => (sender, args) =>
            {
                Assert.Same(context, sender);
                Assert.Same(context, args.DataCaptureContext);
                events.Add((name, args.Mode));
            };
            // Each handler tags its entries. onChanged is attached to both ModeAdded and
            // ModeRemoved, so a single list shows which event fired and in what order.
            EventHandler<ModeChangedEventArgs> onAdded = Record("added"), onChanged = Record("changed");
            context.ModeAdded += onAdded;
            context.ModeAdded += onChanged;
            context.ModeRemoved += onChanged;
            var listener = new ContextRecorder();
            context.AddListener(listener);

            context.AddMode(first);
            context.AddMode(second);
            context.RemoveMode(first);
            context.ModeAdded -= onChanged;
            context.RemoveAllModes();
            // Worked trace: adding first fires onAdded and then onChanged, in subscription order,
            // and the same happens for second. Removing first fires onChanged through ModeRemoved.
            // onChanged is then detached from ModeAdded, and RemoveAllModes removes only second,
            // which fires onChanged once, giving six entries.
            Assert.Equal(new object[]
            {
                ("added", first), ("changed", first), ("added", second), ("changed", second), ("changed", first), ("changed", second),
            }, events);
            // Four triples of listener callbacks follow the status triple, so Calls now holds 3 +
            // 12 = 15 entries.
            Assert.Equal(new object[]
            {
                "added", context, first, "added", context, second, "removed", context, first, "removed", context, second,
            }, listener.Calls.GetRange(3, 12));

            // onAdded is now subscribed twice, and two removals take both copies off. ModeAdded is
            // left with no handlers, so the AddMode below adds nothing to events.
            context.ModeAdded += onAdded;
            context.ModeAdded -= onAdded;
            context.ModeAdded -= onAdded;
            context.RemoveListener(listener);
            context.AddMode(first);
            Assert.Equal(6, events.Count);
            // After RemoveListener the AddMode above reaches no listener, so the count stays at
            // 15.
            Assert.Equal(15, listener.Calls.Count);
            Assert.Throws<ArgumentNullException>(() => context.AddMode(null));
            Assert.Throws<ArgumentNullException>(() => context.AddListener(null));
        }

        [Fact]
        public async Task NoFrameIsProcessedAndReleaseDropsTheSource()
        {
            var context = DataCaptureContext.ForLicenseKey("key");
            var frames = new List<object>();
            context.FrameProcessingStarted += (sender, args) => frames.Add(args);
            context.FrameProcessingFinished += (sender, args) => frames.Add(args);
            context.AddFrameListener(new FrameRecorder(frames));
            var camera = Camera.GetDefaultCamera();
            await context.SetFrameSourceAsync(camera);
            // Turning the camera on produces no frame callbacks, either through the events or
            // through the frame listener.
            await camera.SwitchToDesiredStateAsync(FrameSourceState.On);
            Assert.Empty(frames);

            var changes = 0;
            context.FrameSourceChanged += (sender, args) => changes++;
            // Release clears FrameSource without raising FrameSourceChanged, which is why changes
            // stays at zero.
            context.Release();
            Assert.Null(context.FrameSource);
            Assert.Equal(0, changes);
        }

        /// <summary>
        /// An empty marker type, used only for identity checks.
        /// </summary>
        private class Mode : IDataCaptureMode { }

        private class ContextRecorder : IDataCaptureContextListener
        {
            public List<object> Calls { get; } = new List<object>();

            /// <summary>
            /// Each callback adds exactly three entries: tag, context and payload.
            /// </summary>
            public void OnFrameSourceChanged(DataCaptureContext context, IFrameSource frameSource) => Calls.AddRange(new object[] { "source", context, frameSource });

            public void OnModeAdded(DataCaptureContext context, IDataCaptureMode mode) => Calls.AddRange(new object[] { "added", context, mode });

            public void OnModeRemoved(DataCaptureContext context, IDataCaptureMode mode) => Calls.AddRange(new object[] { "removed", context, mode });

            public void OnStatusChanged(DataCaptureContext context, ContextStatus contextStatus)
            {
                // Every status delivered to a recorder must be invalid.
                Assert.False(contextStatus.Valid);
                Calls.AddRange(new object[] { "status", context, contextStatus.Code });
            }
        }

        /// <summary>
        /// The primary constructor takes the test's list, so frame callbacks land in the same list
        /// as the event handlers' entries.
        /// </summary>
        private class FrameRecorder(List<object> frames) : IDataCaptureContextFrameListener
        {
            public void OnFrameProcessingStarted(DataCaptureContext context, IFrameData frameData) => frames.Add(frameData);

            public void OnFrameProcessingFinished(DataCaptureContext context, IFrameData frameData) => frames.Add(frameData);
        }
    }
}
