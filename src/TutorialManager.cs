/*
 * Advances the tutorial's animator through its stages by polling every frame. start_anim_2 starts
 * once the player holds two or more energy points. start_anim_3 starts once the bridge box is
 * energized. start_anim_4 starts when the player enters this trigger. That final stage also
 * collapses the tutorial environment, introduces the enemy, starts the tutorial sounds and
 * destroys this object 27 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    public PlayerHealth CharContainer;
    public GameObject BridgeBoxS;
    public GameObject JumpBoxS;
    public GameObject JumpBoxParentIsland;
    public GameObject enemy;
    public GameObject Tutorial_environment;
    public Animator enemy_anim;
    public Animator myAnim;
    public GameObject Tutorial_Canvas;
    public Animation PfeilAnimations;

    bool PlayerJumped;

    // Start is called before the first frame update
    void Start()
    {
        // This replaces any inspector value with the first PlayerHealth found in the scene.
        CharContainer = FindObjectOfType<PlayerHealth>();
        PlayerJumped = false;
        myAnim = GetComponent<Animator>();
        enemy_anim = enemy.GetComponent<Animator>();
        PfeilAnimations.Play("Pfeil_default");
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            PlayerJumped = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (CharContainer.EPList.Count >= 2)
        {
            myAnim.SetBool("start_anim_2", true);
        }
        // This needs a BridgeBox component on BridgeBoxS and looks it up every frame.
        if (BridgeBoxS.GetComponent<BridgeBox>().Energized)
        {
            myAnim.SetBool("start_anim_3", true);
        }
        // PlayerJumped is never reset, so this block repeats every frame after the jump. Each run
        // starts another Deactivate_Tutorial, and the earliest one destroys the object 27 seconds
        // after the jump.
        if (PlayerJumped)
        {
            // Reparenting makes the jump box move with JumpBoxParentIsland from now on.
            JumpBoxS.transform.SetParent(JumpBoxParentIsland.transform);
            myAnim.SetBool("start_anim_4", true);
            Tutorial_environment.GetComponent<Animation>().Play("Tutorial_collapse");
            enemy_anim.SetBool("introduced", true);
            FindObjectOfType<Enemyaudio>().Start_Tut_sounds();
            StartCoroutine(Deactivate_Tutorial());
        }
    }

    IEnumerator Deactivate_Tutorial()
    {
        yield return new WaitForSeconds(27);
        Destroy(this.gameObject);
    }
}
