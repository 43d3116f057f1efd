/*
 * Teleports LittlePlayer to RespawnPoint when it enters this trigger.
 */
using UnityEngine;

public class Respawner : MonoBehaviour
{
	[SerializeField]
	public Transform LittlePlayer;
	[SerializeField]
	private Transform RespawnPoint;


    void OnTriggerEnter(Collider other)
    {

		// This compares transforms, so only a collider on LittlePlayer's own object matches, not
		// one on a child.
		if (other.transform == LittlePlayer) 
		{
			LittlePlayer.transform.position = RespawnPoint.transform.position;
		}
    }

}
