/*
 * Hides Island at Start. When a collider tagged Player enters this trigger, it shows the island,
 * fires showNextIsland on LevelWithAnimator's animator and removes this component.
 */
using UnityEngine;

public class IslandColliderManager : MonoBehaviour
{
    public string NewName;
    public GameObject Island;
    public GameObject LevelWithAnimator;
    Animator IslandAnim;
    
    // Use this for initialization
    void Start()
    {
        IslandAnim = LevelWithAnimator.GetComponent<Animator>();
        Island.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            Island.SetActive(true);
            // Removing the component stops later entries from firing again. Because Destroy is
            // deferred, the call below still runs this frame.
            Destroy(this);
            PlayTransitionAnimation();
        }


    }

    public void PlayTransitionAnimation()
    {
        IslandAnim.SetTrigger("showNextIsland");
    }
}
