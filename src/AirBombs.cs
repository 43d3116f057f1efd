/*
 * Each bomb finds, at Start, where a ray from RayCastOrigin first meets a surface in
 * RaycastLayers, and moves RefSphere there. After that it moves along its own local Y axis every
 * frame until it touches the Environment layer. On that contact it removes itself and spawns
 * explosion_prefab where it was. RayHitPoint is static, so all bombs share one value and the
 * latest hit overwrites it.
 */
using UnityEngine;

public class AirBombs : MonoBehaviour
{
    Rigidbody BombRB;
    public float speed = 10;
    public GameObject explosion_prefab;

    public Transform RayCastOrigin;
    public static Vector3 RayHitPoint;
    public LayerMask RaycastLayers;
    public GameObject RefSphere;

    void Start()
    {
        BombRB = GetComponent<Rigidbody>();
        RaycastCollisionPoint();
    }

    // Update is called once per frame
    void Update()
    {
        // Translate works in local space by default, so the bomb follows its own up axis at speed
        // units per second.
        BombRB.transform.Translate(new Vector3(0, speed * Time.deltaTime, 0));
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.gameObject.layer == LayerMask.NameToLayer("Environment"))
        {
            // Destroy takes effect only after the current frame, so transform is still valid for
            // the Instantiate below.
            Destroy(this.gameObject);
            Instantiate(explosion_prefab, transform.position, transform.localRotation);

        }


    }

    void RaycastCollisionPoint()
    {
      
        RaycastHit hit;

        if (Physics.Raycast(RayCastOrigin.position, RayCastOrigin.forward, out hit, float.PositiveInfinity, RaycastLayers))
        {
            // RayHitPoint changes only on a hit; if the ray misses, it keeps the value an earlier
            // bomb wrote.
            RayHitPoint = hit.point;
            RefSphere.transform.position = RayHitPoint;
            RefSphere.transform.up = hit.normal;
            // With no parent, the marker stays at the hit point while the bomb moves on.
            RefSphere.transform.parent = null;
        }
    }
}
