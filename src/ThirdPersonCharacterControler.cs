/*
 * Moves this transform on the horizontal plane from the left thumbstick. The direction is taken
 * relative to the character's facing, at a fixed speed.
 */
using UnityEngine;

public class ThirdPersonCharacterControler : MonoBehaviour
{
    /* Speeds */
    public const float Walk_speed = 2.5f;

    public GameObject character;


    // Update is called once per frame
    void Update()
    {
        Vector2 LStick = OVRInput.Get(OVRInput.Axis2D.PrimaryThumbstick);
        // TransformDirection turns the stick input into world space. Zeroing y drops any tilt of
        // the character.
        Vector3 movement = character.transform.TransformDirection(LStick.x, 0, LStick.y);
        movement.y = 0;

        // Normalizing gives full speed for any deflection, so a stick at (0.1, 0) still moves 2.5
        // units per second. The zero check avoids dividing by zero.
        movement = (movement.magnitude == 0) ? Vector3.zero : (movement / movement.magnitude);
        movement *= Time.deltaTime * Walk_speed;
        transform.Translate(movement, Space.World);
    }

}
