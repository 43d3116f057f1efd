// Stand-in for the Oculus SDK's Touch controller input and haptics: there is no device here, so the
// host sets the controller state and calls OVRInput.Update once a frame, as the SDK's manager does.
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
    /// The stand-in does not tell controllers apart when reading input.
    /// </summary>
    public enum Controller
    {
        Active,
        Touch,
        LTouch,
        RTouch
    }

    static Dictionary<Axis1D, float> axes1D = new Dictionary<Axis1D, float>(), setAxes1D = new Dictionary<Axis1D, float>();
    static Dictionary<Axis2D, Vector2> axes2D = new Dictionary<Axis2D, Vector2>(), setAxes2D = new Dictionary<Axis2D, Vector2>();
    static HashSet<Button> buttons = new HashSet<Button>(), lastButtons = new HashSet<Button>(), setButtons = new HashSet<Button>();

    public static void SetAxis1D(Axis1D axis, float value)
    {
        setAxes1D[axis] = value;
    }

    public static void SetAxis2D(Axis2D axis, Vector2 value)
    {
        setAxes2D[axis] = value;
    }

    public static void SetButton(Button button, bool pressed)
    {
        if (pressed)
        {
            setButtons.Add(button);
        }
        else
        {
            setButtons.Remove(button);
        }
    }

    /// <summary>
    /// Takes the state the host set; Get reads it until the next Update.
    /// </summary>
    public static void Update()
    {
        axes1D = new Dictionary<Axis1D, float>(setAxes1D);
        axes2D = new Dictionary<Axis2D, Vector2>(setAxes2D);
        lastButtons = buttons;
        buttons = new HashSet<Button>(setButtons);
    }

    public static float Get(Axis1D axis, Controller controller = Controller.Active)
    {
        return axes1D.GetValueOrDefault(axis);
    }

    public static Vector2 Get(Axis2D axis, Controller controller = Controller.Active)
    {
        return axes2D.GetValueOrDefault(axis);
    }

    public static bool GetDown(Button button, Controller controller = Controller.Active)
    {
        return buttons.Contains(button) && !lastButtons.Contains(button);
    }

    public static bool GetUp(Button button, Controller controller = Controller.Active)
    {
        return !buttons.Contains(button) && lastButtons.Contains(button);
    }
}

public class OVRHapticsClip
{
    List<byte> samples = new List<byte>();

    public int Count
    {
        get { return samples.Count; }
    }

    public byte[] Samples
    {
        get { return samples.ToArray(); }
    }

    public void WriteSample(byte sample)
    {
        samples.Add(sample);
    }
}

public static class OVRHaptics
{
    public static OVRHapticsChannel LeftChannel = new OVRHapticsChannel(), RightChannel = new OVRHapticsChannel();
}

/// <summary>
/// Plays nothing: it keeps the clip last given in Clip.
/// </summary>
public class OVRHapticsChannel
{
    public OVRHapticsClip Clip;

    public void Preempt(OVRHapticsClip clip)
    {
        Clip = clip;
    }
}
