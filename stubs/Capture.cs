// Stand-in for the platform SDK's capture engine, not the SDK itself. Its licence check always
// refuses, whatever the key, so the status is never valid, there is no LicenseInfo and no frame is
// ever processed. Frame source and mode changes are raised to handlers and listeners.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Evsanix.DataCapture.Core.Common;
using Evsanix.DataCapture.Core.Data;
using Evsanix.DataCapture.Core.License;
using Evsanix.DataCapture.Core.Source;

namespace Evsanix.DataCapture.Core.Capture;

public interface IDataCaptureMode { }

public interface IDataCaptureContextListener
{
    void OnFrameSourceChanged(DataCaptureContext context, IFrameSource? frameSource);
    void OnModeAdded(DataCaptureContext context, IDataCaptureMode mode);
    void OnModeRemoved(DataCaptureContext context, IDataCaptureMode mode);
    void OnStatusChanged(DataCaptureContext context, ContextStatus status);
}

public interface IDataCaptureContextFrameListener
{
    void OnFrameProcessingStarted(DataCaptureContext context, IFrameData frameData);
    void OnFrameProcessingFinished(DataCaptureContext context, IFrameData frameData);
}

public record FrameSourceChangedEventArgs(DataCaptureContext Context, IFrameSource? FrameSource);

public record ModeChangedEventArgs(DataCaptureContext Context, IDataCaptureMode Mode);

public record StatusChangedEventArgs(DataCaptureContext Context, ContextStatus Status);

public record FrameProcessingEventArgs(DataCaptureContext Context, IFrameData FrameData);

public class DataCaptureContextSettings : PropertyBag { }

public static class DataCaptureVersion
{
    public static string Version => typeof(DataCaptureVersion).Assembly.GetName().Version!.ToString();
}

public class DataCaptureContextBuilder
{
    private readonly string licenseKey;
    private string? deviceName, externalId;
    private DataCaptureContextSettings? settings;

    internal DataCaptureContextBuilder(string licenseKey) => this.licenseKey = licenseKey;

    public DataCaptureContextBuilder DeviceName(string deviceName) { this.deviceName = deviceName; return this; }

    public DataCaptureContextBuilder ExternalId(string externalId) { this.externalId = externalId; return this; }

    public DataCaptureContextBuilder Settings(DataCaptureContextSettings settings) { this.settings = settings; return this; }

    public DataCaptureContext Build()
    {
        var context = new DataCaptureContext(licenseKey) { DeviceName = deviceName, ExternalId = externalId };
        if (settings != null) context.ApplySettings(settings);
        return context;
    }
}

public class DataCaptureContext
{
    private readonly ContextStatus status;
    private readonly List<IDataCaptureMode> modes = new();
    private readonly List<IDataCaptureContextListener> listeners = new();
    private readonly List<IDataCaptureContextFrameListener> frameListeners = new();

    internal DataCaptureContext(string licenseKey)
    {
        status = licenseKey.Length == 0
            ? new ContextStatus("No licence key was given.", 1, false)
            : new ContextStatus("The licence key is not valid.", 2, false);
    }

    public static DataCaptureContext ForLicenseKey(string licenseKey) => new(licenseKey);

    public static DataCaptureContextBuilder Builder(string licenseKey) => new(licenseKey);

    /// <summary>Derived from this machine's name, the same on every call.</summary>
    public static string DeviceId =>
        Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName)), 0, 16).ToLowerInvariant();

    public string? DeviceName { get; internal set; }
    public string? ExternalId { get; internal set; }
    internal DataCaptureContextSettings Settings { get; private set; } = new();
    public IFrameSource? FrameSource { get; private set; }

    /// <summary>Always null: the licence is refused.</summary>
    public LicenseInfo? LicenseInfo => null;

    public event EventHandler<FrameSourceChangedEventArgs>? FrameSourceChanged;
    public event EventHandler<ModeChangedEventArgs>? ModeAdded;
    public event EventHandler<ModeChangedEventArgs>? ModeRemoved;

    /// <summary>The status never changes, so a handler is called once, when it is added.</summary>
    public event EventHandler<StatusChangedEventArgs>? StatusChanged
    {
        add => value?.Invoke(this, new StatusChangedEventArgs(this, status));
        remove { }
    }

    /// <summary>No frame is processed while the licence is refused, so these are never raised.</summary>
    public event EventHandler<FrameProcessingEventArgs>? FrameProcessingStarted { add { } remove { } }
    public event EventHandler<FrameProcessingEventArgs>? FrameProcessingFinished { add { } remove { } }

    public Task SetFrameSourceAsync(IFrameSource? frameSource)
    {
        FrameSource = frameSource;
        FrameSourceChanged?.Invoke(this, new FrameSourceChangedEventArgs(this, frameSource));
        foreach (var listener in listeners.ToArray()) listener.OnFrameSourceChanged(this, frameSource);
        return Task.CompletedTask;
    }

    public void AddMode(IDataCaptureMode mode)
    {
        modes.Add(mode);
        ModeAdded?.Invoke(this, new ModeChangedEventArgs(this, mode));
        foreach (var listener in listeners.ToArray()) listener.OnModeAdded(this, mode);
    }

    public void RemoveMode(IDataCaptureMode mode)
    {
        if (!modes.Remove(mode)) return;
        ModeRemoved?.Invoke(this, new ModeChangedEventArgs(this, mode));
        foreach (var listener in listeners.ToArray()) listener.OnModeRemoved(this, mode);
    }

    public void RemoveAllModes()
    {
        foreach (var mode in modes.ToArray()) RemoveMode(mode);
    }

    public void AddListener(IDataCaptureContextListener listener)
    {
        listeners.Add(listener);
        listener.OnStatusChanged(this, status);
    }

    public void RemoveListener(IDataCaptureContextListener listener) => listeners.Remove(listener);

    /// <summary>Kept until Release, but never called: no frame is processed.</summary>
    public void AddFrameListener(IDataCaptureContextFrameListener listener) => frameListeners.Add(listener);

    public void RemoveFrameListener(IDataCaptureContextFrameListener listener) => frameListeners.Remove(listener);

    public void ApplySettings(DataCaptureContextSettings settings) => Settings = settings.Copy<DataCaptureContextSettings>();

    /// <summary>Drops the frame source, modes and listeners without raising anything.</summary>
    public void Release()
    {
        FrameSource = null;
        modes.Clear();
        listeners.Clear();
        frameListeners.Clear();
    }
}
