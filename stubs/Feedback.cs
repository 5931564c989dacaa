// Stand-in for the platform SDK's feedback device (speaker and vibrator), not the SDK itself:
// Emit writes one line naming the sound and the vibration it would play.
using System;
using System.Linq;

namespace Evsanix.DataCapture.Core.Common.Feedback;

public class Sound(string name)
{
    public static Sound DefaultSound => new("default sound");
    public string Name { get; } = name;
}

public class Vibration
{
    private Vibration(string name) => Name = name;
    public static Vibration DefaultVibration => new("default vibration");
    public static Vibration SelectionHapticFeedback => new("selection haptic");
    public static Vibration SuccessHapticFeedback => new("success haptic");
    public string Name { get; }
}

public class Feedback(Vibration? vibration, Sound? sound)
{
    private bool released;

    public static Feedback DefaultFeedback => new(Vibration.DefaultVibration, Sound.DefaultSound);
    public Vibration? Vibration { get; } = vibration;
    public Sound? Sound { get; } = sound;

    /// <summary>Plays nothing after Release, or when there is neither sound nor vibration.</summary>
    public void Emit()
    {
        var played = new[] { Sound is null ? null : $"sound '{Sound.Name}'", Vibration is null ? null : $"vibration '{Vibration.Name}'" }
            .OfType<string>().ToArray();
        if (!released && played.Length > 0) Console.WriteLine("Feedback plays " + string.Join(" and ", played));
    }

    public void Release() => released = true;
}
