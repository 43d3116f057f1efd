using UnityEngine;

public class Level_mover : MonoBehaviour
{
    public GameObject GanzesLevel;

    public float speed = 5;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves the whole level up its own local y axis at speed units per second.
        GanzesLevel.transform.Translate(new Vector3(0, speed * Time.deltaTime, 0));
    }

    void OnTriggerEnter(Collider other)
    {
        
    }
}
