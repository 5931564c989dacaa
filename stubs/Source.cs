// Stand-in for the platform SDK's camera device, not the SDK itself: a world-facing camera with a
// torch and a user-facing one without. Switching raises each state change, reaching On outputs one
// blank frame, and the torch changes only where there is one.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Evsanix.DataCapture.Core.Common;
using Evsanix.DataCapture.Core.Data;

namespace Evsanix.DataCapture.Core.Source;

public enum FrameSourceState { Off, On, Starting, Stopping }

public enum TorchState { Off, On }

public enum CameraPosition { WorldFacing, UserFacing, Unspecified }

public enum VideoResolution { Auto, Hd, FullHd, Uhd4k }

public enum FocusGestureStrategy { None, Manual, AutoOnLocation }

public interface IFrameSource { }

public interface IFrameSourceListener
{
    void OnFrameOutput(IFrameSource? source, IFrameData? frame);
    void OnObservationStarted(IFrameSource? source);
    void OnObservationStopped(IFrameSource? source);
    void OnStateChanged(IFrameSource? source, FrameSourceState newState);
}

public interface ITorchListener
{
    void OnTorchStateChanged(TorchState state);
}

public record FrameOutputEventArgs(IFrameSource Source, IFrameData FrameData);

public record FrameSourceStateChangedEventArgs(IFrameSource Source, FrameSourceState NewState);

public record TorchEventArgs(TorchState State);

public class CameraSettings : PropertyBag
{
    public VideoResolution PreferredResolution { get; set; }
    public double ZoomFactor { get; set; } = 1;
    public bool ShouldPreferSmoothAutoFocus { get; set; }
    public FocusGestureStrategy FocusGestureStrategy { get; set; } = FocusGestureStrategy.Manual;
    public double ZoomGestureZoomFactor { get; set; } = 2;
}

public class Camera : IFrameSource
{
    private readonly List<IFrameSourceListener> listeners = new();
    private readonly List<ITorchListener> torchListeners = new();
    private TorchState torchState;

    private Camera(CameraPosition position) => Position = position;

    public static Camera? GetDefaultCamera() => GetCamera(CameraPosition.WorldFacing);

    /// <summary>A new camera object on each call; null for a position the device has no camera at.</summary>
    public static Camera? GetCamera(CameraPosition position) =>
        position == CameraPosition.Unspecified ? null : new Camera(position);

    public CameraPosition Position { get; }
    public FrameSourceState DesiredState { get; private set; }
    public FrameSourceState CurrentState { get; private set; }
    public bool TorchAvailable => Position == CameraPosition.WorldFacing;
    internal CameraSettings Settings { get; private set; } = new();

    public event EventHandler<FrameOutputEventArgs>? FrameOutput;
    public event EventHandler<FrameSourceStateChangedEventArgs>? StateChanged;
    public event EventHandler<TorchEventArgs>? TorchStateChanged;

    public TorchState DesiredTorchState
    {
        get => torchState;
        set
        {
            if (!TorchAvailable || value == torchState) return;
            torchState = value;
            TorchStateChanged?.Invoke(this, new TorchEventArgs(value));
            foreach (var listener in torchListeners.ToArray()) listener.OnTorchStateChanged(value);
        }
    }

    public void AddListener(IFrameSourceListener listener)
    {
        listeners.Add(listener);
        listener.OnObservationStarted(this);
    }

    public void RemoveListener(IFrameSourceListener listener)
    {
        if (listeners.Remove(listener)) listener.OnObservationStopped(this);
    }

    public void AddTorchListener(ITorchListener listener) => torchListeners.Add(listener);

    public void RemoveTorchListener(ITorchListener listener) => torchListeners.Remove(listener);

    /// <summary>On goes through Starting, Off through Stopping; other states are refused.</summary>
    public Task<bool> SwitchToDesiredStateAsync(FrameSourceState state)
    {
        if (state is not (FrameSourceState.On or FrameSourceState.Off)) return Task.FromResult(false);
        DesiredState = state;
        if (state == CurrentState) return Task.FromResult(true);
        Change(state == FrameSourceState.On ? FrameSourceState.Starting : FrameSourceState.Stopping);
        Change(state);
        if (state == FrameSourceState.On)
        {
            var frame = new BlankFrame();
            FrameOutput?.Invoke(this, new FrameOutputEventArgs(this, frame));
            foreach (var listener in listeners.ToArray()) listener.OnFrameOutput(this, frame);
        }
        return Task.FromResult(true);
    }

    public Task ApplySettingsAsync(CameraSettings settings)
    {
        Settings = settings.Copy<CameraSettings>();
        return Task.CompletedTask;
    }

    private void Change(FrameSourceState state)
    {
        CurrentState = state;
        StateChanged?.Invoke(this, new FrameSourceStateChangedEventArgs(this, state));
        foreach (var listener in listeners.ToArray()) listener.OnStateChanged(this, state);
    }

    private sealed class BlankFrame : IFrameData { }
}
