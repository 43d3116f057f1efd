/*
 * Keeps one shared VibrationManager, assigned in Start. TriggerVibration builds a haptics clip of
 * pulses and sends it to the left or right Touch controller, replacing whatever was playing.
 */
using UnityEngine;

public class VibrationManager : MonoBehaviour
{

    public static VibrationManager singleton;

    // Start is called before the first frame update
    void Start()
    {
        if (singleton)
        {
            if (singleton != this)
            {
                // A duplicate removes only this component and leaves the rest of its object.
                Destroy(this);
                return;
            }
        }
        singleton = this;
    }

    public void TriggerVibration(int iteration, int frequency, int strength, OVRInput.Controller controller)
    {
        OVRHapticsClip my_first_clip = new OVRHapticsClip();

        for (int i = 0; i < iteration; i++)
        {
            // Every frequency-th sample gets strength and the rest are 0. With iteration 6,
            // frequency 2 and strength 255 the clip is 255,0,255,0,255,0. A frequency of 0 throws
            // DivideByZeroException, and the byte cast wraps values above 255, so 300 becomes 44.
            my_first_clip.WriteSample(i % frequency == 0 ? (byte)strength : (byte)0);
        }

        // Any controller other than LTouch or RTouch leaves both channels untouched.
        if (controller == OVRInput.Controller.LTouch)
        {
            OVRHaptics.LeftChannel.Preempt(my_first_clip);
        }
        else if (controller == OVRInput.Controller.RTouch)
        {
            OVRHaptics.RightChannel.Preempt(my_first_clip);
        }




    }
}
