// Stand-in for the platform SDK's common types, not the SDK itself: the context status and the
// property bag behind the camera and context settings.
using System.Collections.Generic;

namespace Evsanix.DataCapture.Core.Common;

public record ContextStatus(string Message, int Code, bool Valid);

public class PropertyBag
{
    private Dictionary<string, object?> properties = new();

    /// <summary>Throws KeyNotFoundException for a name that was never set.</summary>
    public object? GetProperty(string name) => properties[name];

    public T GetProperty<T>(string name) => (T)properties[name]!;

    public void SetProperty(string name, object? value) => properties[name] = value;

    /// <summary>False for a missing name or a value of another type.</summary>
    public bool TryGetProperty<T>(string name, out T result)
    {
        var found = properties.TryGetValue(name, out var value) && value is T;
        result = found ? (T)value! : default!;
        return found;
    }

    internal T Copy<T>() where T : PropertyBag
    {
        var copy = (T)MemberwiseClone();
        copy.properties = new Dictionary<string, object?>(properties);
        return copy;
    }
}
