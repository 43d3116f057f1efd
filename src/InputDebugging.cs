/*
 * Writes the right Touch controller's grip and index trigger states into a UI text every frame.
 * The messages show how the analog readings and the button events differ.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputDebugging : MonoBehaviour {

    public Text DebugText;

    // Use this for initialization
    void Awake () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // This check sits outside the chain below, so it appends a line on every frame the grip is
        // held at 0.5 or more.
        if (OVRInput.Get(OVRInput.Axis1D.SecondaryHandTrigger, OVRInput.Controller.Touch) >= 0.5f)
        {
            DebugText.text += "\n Right grip pressed once as a float";
        }

        if (OVRInput.GetDown(OVRInput.Button.SecondaryHandTrigger, OVRInput.Controller.Touch))
        {
            DebugText.text += "\n Right grip pressed once as a button";
        }

        if (OVRInput.GetDown(OVRInput.Button.SecondaryIndexTrigger, OVRInput.Controller.Touch))
        {
            // Assignment replaces the whole log, so a fresh trigger press clears earlier lines.
            DebugText.text = "\n Right Trigger pressed once (as button)";
        }

        else if (OVRInput.Get(OVRInput.Axis1D.SecondaryIndexTrigger, OVRInput.Controller.Touch) >= 0.5f)
        {
            // This branch is reached only when the trigger was not newly pressed this frame, so a
            // held trigger appends one line per frame.
            DebugText.text += "\n Right Trigger pressed once (as float)";
        }

        else if (OVRInput.GetUp(OVRInput.Button.SecondaryIndexTrigger, OVRInput.Controller.Touch))
        {
            // Release is reported only when the analog value is already below 0.5, and this also
            // resets the log.
            DebugText.text = "\n Right Trigger released";
        }

        else if (OVRInput.Get(OVRInput.Axis1D.SecondaryHandTrigger, OVRInput.Controller.Touch) >= 0.5f)
        {
            // With the trigger idle and the grip held, this line and the one at the top both
            // append, giving two lines per frame.
            DebugText.text += "\n Right grip pressed continuously";
        }
    }
}
