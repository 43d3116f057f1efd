using UnityEngine;

public class PlatformReveal : MonoBehaviour
{
    MeshRenderer myMRend;
    // Start is called before the first frame update
    void Start()
    {
        myMRend = GetComponent<MeshRenderer>();
        // Invisible until the player enters the trigger; it never hides again.
        myMRend.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            myMRend.enabled = true;
        }
    }
}
