/*
 * Handlers on the player object that Item calls on contact. A jump pad plays the "heart" sound and
 * adds upward momentum through the walker controller. A weapon pickup plays the "weapon" sound.
 */
using UnityEngine;

public class ItemReactions : MonoBehaviour
{
    public AudioManager myaudio;
    Rigidbody myRB;
    public float Jumppad_Force;
    public CMF.AdvancedWalkerController controller;

    // Use this for initialization
    void Start()
    {
        // This replaces any AudioManager set in the inspector with the one on this object.
        myaudio = GetComponent<AudioManager>();
        myRB = GetComponent<Rigidbody>();

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void EnterJumppdad()
    {
        myaudio.PlayOneShot("heart");
        // The momentum is straight up, for example (0, 10, 0) when Jumppad_Force is 10.
        controller.AddMomentum(Vector3.up * Jumppad_Force);
    }



    public void WeaponCollected()
    {
            myaudio.PlayOneShot("weapon");

    }




}
