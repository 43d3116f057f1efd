// Stand-in for the Oculus SDK's Touch controller input and haptics: there is no device here, so the
// host sets the controllers' state and calls OVRInput.Update once a frame, as the SDK's manager does.
using System.Collections.Generic;
using UnityEngine;

public static class OVRInput
{
    public enum Axis1D
    {
        SecondaryHandTrigger,
        SecondaryIndexTrigger
    }

    public enum Axis2D
    {
        PrimaryThumbstick
    }

    public enum Button
    {
        SecondaryHandTrigger,
        SecondaryIndexTrigger
    }

    /// <summary>
    /// Input is read alike whichever controller is named.
    /// </summary>
    public enum Controller
    {
        Active,
        Touch,
        LTouch,
        RTouch
    }

    static Dictionary<object, object> set = new(), state = new(), last = new();

    public static void SetAxis1D(Axis1D axis, float value) => set[axis] = value;

    public static void SetAxis2D(Axis2D axis, Vector2 value) => set[axis] = value;

    public static void SetButton(Button button, bool pressed) => set[button] = pressed;

    /// <summary>
    /// Takes the state that the host set: Get reads it until the next Update, GetDown and GetUp
    /// compare it with the one before.
    /// </summary>
    public static void Update() => (last, state) = (state, new Dictionary<object, object>(set));

    public static float Get(Axis1D axis, Controller controller = Controller.Active) => (float)state.GetValueOrDefault(axis, 0f);

    public static Vector2 Get(Axis2D axis, Controller controller = Controller.Active) => (Vector2)state.GetValueOrDefault(axis, new Vector2());

    public static bool GetDown(Button button, Controller controller = Controller.Active) => state.GetValueOrDefault(button) is true && last.GetValueOrDefault(button) is not true;

    public static bool GetUp(Button button, Controller controller = Controller.Active) => state.GetValueOrDefault(button) is not true && last.GetValueOrDefault(button) is true;
}

public class OVRHapticsClip
{
    List<byte> samples = new();

    public int Count => samples.Count;

    public byte[] Samples => samples.ToArray();

    public void WriteSample(byte sample) => samples.Add(sample);
}

public static class OVRHaptics
{
    public static OVRHapticsChannel LeftChannel = new(), RightChannel = new();
}

/// <summary>
/// Plays nothing: it keeps the clip last given in Clip.
/// </summary>
public class OVRHapticsChannel
{
    public OVRHapticsClip Clip;

    public void Preempt(OVRHapticsClip clip) => Clip = clip;
}
