/*
 * Spawns a random prefab from Felsen at the spawner's world position. The offset is fixed at 1 on
 * x and random within plus or minus spawnValues on y and z. After waiting spawnWait it repeats.
 * Update picks a new random spawnWait between spawnLeastWait and spawnMostWait every frame.
 */
using UnityEngine;
using System.Collections;

public class Fels_Spawner2 : MonoBehaviour {
	public GameObject [] Felsen;
	public Vector3 spawnValues;
	private float spawnWait;
	public float spawnMostWait;
	public float spawnLeastWait;
	public int startWait;
	public bool stop;
	private int RandFels;

	// Use this for initialization
	void Start () {
        StartCoroutine(waitSpawner());
	}

    // Update is called once per frame
    void Update()
    {
        spawnWait = Random.Range(spawnLeastWait, spawnMostWait);
    }


    IEnumerator waitSpawner()
    {
        RandFels = Random.Range(0, Felsen.Length);
        // Random.Range with floats may return either bound, so the y and z offsets cover the full
        // symmetric range.
        Vector3 spawnPosition = new Vector3(1, Random.Range(-spawnValues.y, spawnValues.y), Random.Range(-spawnValues.z, spawnValues.z));
        // TransformPoint(0,0,0) is the spawner's world position, so the offset is added in world
        // axes.
        Instantiate(Felsen[RandFels], spawnPosition + transform.TransformPoint(0, 0, 0), gameObject.transform.rotation);
        yield return new WaitForSeconds(spawnWait);
        // Each run starts the next one, so spawning continues until the object is disabled or
        // destroyed.
        StartCoroutine(waitSpawner());

    }
}
