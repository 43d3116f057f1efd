using System.Collections;
using System.Collections.Generic;
using Unity;
using UnityEngine;

public class SafePlayer : MonoBehaviour
{
    public bool TouchedGround;
    public bool SafeTimerReady;
    SafeRespawn playerPauseData;


    // Start is called before the first frame update
    void Start()
    {
        // Uses the first SafeRespawn found in the scene.
        playerPauseData = FindObjectOfType<SafeRespawn>();
        StartCoroutine(SafePointTimer());
    }

    // Update is called once per frame
    void Update()
    {
        // Saves only while touching Environment and while the timer flag is set.
        if(TouchedGround && SafeTimerReady)
        {
            playerPauseData.SavePlayerPos();
        }


    }

    void OnCollisionEnter(Collision collision)
    {
        // Ground contact counts the Environment layer only. Leaving any one Environment collider
        // clears the flag, even if another is still touched.
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("Environment"))
        {
            TouchedGround = true;
        }
    }
    void OnCollisionExit(Collision collision)
    {
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("Environment"))
        {
            TouchedGround = false;
        }
    }
    IEnumerator SafePointTimer()
    {
        SafeTimerReady = false;
        yield return new WaitForSeconds(5);
        SafeTimerReady = true;
        // Coroutines resume after Update, so the flag is held through one frame's Update.
        yield return null;
        StartCoroutine(SafePointTimer());
    }
}
