/*
 * Carries an object while the mouse is held on it. Pressing disables its MeshCollider and gravity,
 * snaps it to theDest and parents it under the object named Destination. Releasing undoes these
 * steps.
 */
using UnityEngine;

public class PickUp : MonoBehaviour
{
    public Transform theDest;
    // Start is called before the first frame update
    void Start()
    {

    }

    private void OnMouseDown()
    {

        GetComponent<MeshCollider>().enabled = false;

        GetComponent<Rigidbody>().useGravity = false;

        transform.position = theDest.position;
        // Parenting makes the held object follow Destination. This is found by name and is
        // separate from theDest.
        transform.parent = GameObject.Find("Destination").transform;
    }

    private void OnMouseUp()
    {
        transform.parent = null;
        GetComponent<Rigidbody>().useGravity = true;
        GetComponent<MeshCollider>().enabled = true;
    }
}
