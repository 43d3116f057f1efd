using UnityEngine;

public class Tutorial_panel : MonoBehaviour
{

    public float MoveUpDistance;
    Vector3 newPos;



    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void MoveUp()
    {
        newPos = transform.position + Vector3.up * MoveUpDistance;
        transform.position = newPos;
    }
}
