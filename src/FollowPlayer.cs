/*
 * Moves this object toward the target plus the offset it had at Start, easing a little each
 * physics step.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour 
{


	public Transform target;
	public float smoothing = 5f;
	
	Vector3 offset;
	
	void Start() 
	{
		offset = transform.position - target.position;
	}
	
	void FixedUpdate() 
	{
		Vector3 targetCamPos = target.position + offset;
		// Inside FixedUpdate, deltaTime is the fixed step. With 0.02 s and smoothing 5, each step
		// closes 10% of the gap.
		transform.position = Vector3.Lerp(transform.position, targetCamPos, smoothing * Time.deltaTime);
	}

}
