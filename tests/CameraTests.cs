/*
 * Exercises the unified Camera and CameraSettings through their public API with xUnit. The tests
 * obtain cameras by position, switch a camera on and off while recording states, frames and
 * listener calls, read settings back, and drive the torch. The private SourceRecorder serves as
 * both frame-source and torch listener, appending each callback to a list that the tests compare
 * in order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evsanix.DataCapture.Core.Data.Unified;
using Evsanix.DataCapture.Core.Source.Unified;
using Xunit;

namespace Evsanix.DataCapture.Core.Tests
{
    public class CameraTests
    {
        [Fact]
        public void CamerasByPosition()
        {
            Assert.Equal(CameraPosition.WorldFacing, Camera.GetDefaultCamera().Position);
            Assert.Equal(CameraPosition.WorldFacing, Camera.GetDefaultCamera(new CameraSettings()).Position);
            Assert.Equal(CameraPosition.UserFacing, Camera.GetCamera(CameraPosition.UserFacing).Position);
            // Asking for an Unspecified camera is expected to give null rather than throw.
            Assert.Null(Camera.GetCamera(CameraPosition.Unspecified));
        }

        [Fact]
        public async Task SwitchingReportsEachStateAndAFrame()
        {
            var camera = Camera.GetDefaultCamera();
            var states = new List<FrameSourceState>();
            var frames = new List<IFrameData>();
            camera.StateChanged += (sender, args) =>
            {
                Assert.Same(camera, sender);
                Assert.Same(camera, args.Source);
                states.Add(args.NewState);
            };
            camera.FrameOutput += (sender, args) =>
            {
                Assert.Same(camera, sender);
                Assert.Same(camera, args.Source);
                frames.Add(args.FrameData);
            };
            // The same handler is added twice and removed twice. Delegate removal drops one copy
            // per call, so none is left, and frames must never receive its null.
            EventHandler<FrameOutputEventArgs> removed = (sender, args) => frames.Add(null);
            camera.FrameOutput += removed;
            camera.FrameOutput += removed;
            camera.FrameOutput -= removed;
            camera.FrameOutput -= removed;
            var listener = new SourceRecorder(camera);
            // Adding the listener is expected to report "started" at once, which is why it comes
            // first in Calls.
            camera.AddListener(listener);

            Assert.True(await camera.SwitchToDesiredStateAsync(FrameSourceState.On));
            Assert.Equal(FrameSourceState.On, camera.DesiredState);
            Assert.Equal(FrameSourceState.On, camera.CurrentState);
            // A repeat switch to the current state still gives true. The exact sequences checked
            // below show that it raised no further state or frame.
            Assert.True(await camera.SwitchToDesiredStateAsync(FrameSourceState.On));
            await camera.SwitchToDesiredStateAsync(FrameSourceState.Off);
            camera.RemoveListener(listener);

            Assert.Equal(new[] { FrameSourceState.Starting, FrameSourceState.On, FrameSourceState.Stopping, FrameSourceState.Off }, states);
            // Only the switch to On yields a frame: exactly one, and not null.
            Assert.NotNull(Assert.Single(frames));
            Assert.Equal(new object[] { "started", FrameSourceState.Starting, FrameSourceState.On, "frame", FrameSourceState.Stopping, FrameSourceState.Off, "stopped" }, listener.Calls);
            Assert.Equal(FrameSourceState.Off, camera.CurrentState);
            // Removing a listener that was never added is expected to throw KeyNotFoundException.
            Assert.Throws<KeyNotFoundException>(() => camera.RemoveListener(new SourceRecorder(camera)));
        }

        [Fact]
        public async Task SettingsReadBackAndApply()
        {
            var settings = new CameraSettings
            {
                PreferredResolution = VideoResolution.FullHd,
                ZoomFactor = 1.5f,
                ShouldPreferSmoothAutoFocus = true,
                FocusRange = FocusRange.Near,
                FocusGestureStrategy = FocusGestureStrategy.AutoOnLocation,
                ZoomGestureZoomFactor = 3f,
            };
            // 0.25 is stored as a double, so reading it as double succeeds, and the try-read as
            // int gives false instead of converting.
            settings.SetProperty("exposure", 0.25);
            Assert.Equal(VideoResolution.FullHd, settings.PreferredResolution);
            Assert.Equal(1.5f, settings.ZoomFactor);
            Assert.True(settings.ShouldPreferSmoothAutoFocus);
            Assert.Equal(FocusRange.Full, settings.FocusRange);
            Assert.Equal(FocusGestureStrategy.AutoOnLocation, settings.FocusGestureStrategy);
            Assert.Equal(3f, settings.ZoomGestureZoomFactor);
            Assert.Equal(0.25, settings.GetProperty("exposure"));
            Assert.Equal(0.25, settings.GetProperty<double>("exposure"));
            Assert.False(settings.TryGetProperty("exposure", out int _));

            var camera = Camera.GetDefaultCamera();
            await camera.ApplySettingsAsync(settings);
            // Null settings are expected to fault the returned task with ArgumentNullException.
            await Assert.ThrowsAsync<ArgumentNullException>(() => camera.ApplySettingsAsync(null));
        }

        [Fact]
        public void TorchChangesOnlyWhereThereIsOne()
        {
            var world = Camera.GetDefaultCamera();
            var user = Camera.GetCamera(CameraPosition.UserFacing);
            var events = new List<object>();
            foreach (var camera in new[] { world, user })
            {
                camera.TorchStateChanged += (sender, args) => events.Add((sender, args.State));
                // Both cameras share one events list, so the order across event handlers and
                // listeners is checked together.
                camera.AddTorchListener(new SourceRecorder(camera, events));
            }

            world.DesiredTorchState = TorchState.On;
            user.DesiredTorchState = TorchState.On;

            Assert.True(world.TorchAvailable);
            Assert.False(user.TorchAvailable);
            Assert.Equal(TorchState.On, world.DesiredTorchState);
            Assert.Equal(TorchState.Off, user.DesiredTorchState);
            // Only the world-facing camera changes: its event fires first, as a (sender, state)
            // tuple, then its listener records ("torch", state). The user-facing camera has no
            // torch, raises nothing and stays Off.
            Assert.Equal(new object[] { ((object)world, TorchState.On), ("torch", TorchState.On) }, events);
            Assert.Throws<ArgumentNullException>(() => world.AddTorchListener(null));
        }

        /// <summary>
        /// Records callbacks into Calls, a list shared with the caller when one is passed. Every
        /// frame-source callback also checks that it came from the camera given at construction.
        /// Torch callbacks carry no source, so they are only recorded.
        /// </summary>
        private class SourceRecorder(Camera camera, List<object> calls = null) : IFrameSourceListener, ITorchListener
        {
            public List<object> Calls { get; } = calls ?? new List<object>();

            public void OnFrameOutput(IFrameSource source, IFrameData frame) => Record(source, "frame");

            public void OnObservationStarted(IFrameSource source) => Record(source, "started");

            public void OnObservationStopped(IFrameSource source) => Record(source, "stopped");

            public void OnStateChanged(IFrameSource source, FrameSourceState newState) => Record(source, newState);

            public void OnTorchStateChanged(TorchState state) => Calls.Add(("torch", state));

            private void Record(IFrameSource source, object call)
            {
                Assert.Same(camera, source);
                Calls.Add(call);
            }
        }
    }
}
