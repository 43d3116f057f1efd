/*
 * Looks up the two hand render objects by name every frame until both exist. It then gives both
 * renderers mat and removes this component, which ends the polling.
 */
using UnityEngine;

public class HandShaderChange : MonoBehaviour
{
    public Material mat;
    GameObject handLeft;
    GameObject handRight;
    // Update is called once per frame
    void Update()
    {
        handRight = GameObject.Find("hand_right_renderPart_0");
        handLeft = GameObject.Find("hand_left_renderPart_0");

        if (handRight != null && handLeft != null)
        {
            handLeft.GetComponent<Renderer>().material = mat;
            handRight.GetComponent<Renderer>().material = mat;
            // Removal happens only once both hands are found, so the lookup continues each frame
            // until then.
            Destroy(this.GetComponent<HandShaderChange>());
        }

    }
}
