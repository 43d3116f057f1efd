using UnityEngine;

public class PlayerShot : MonoBehaviour {

    public Rigidbody Bullet;
    public Transform spawnPoint;

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
        	
	}

    public void Shoot()
    {
        // Spawns a copy at spawnPoint; this call sets no velocity.
        Instantiate(Bullet, spawnPoint.position, spawnPoint.rotation);
    }
}
