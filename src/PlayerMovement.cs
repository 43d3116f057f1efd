using UnityEngine;

public class PlayerMovement : MonoBehaviour 
{
		public CharacterController controller;

		public float speed = 12f;

		// Use this for initialization
		void Start ()
		{

		}

		// Update is called once per frame
		void Update () 
		{
			float x = Input.GetAxis ("Horizontal");
			float z = Input.GetAxis ("Vertical");

			// Input is not normalized, so diagonals are faster: x=1, z=1 gives about 1.41 × 12 ≈
			// 17 units per second.
			Vector3 move = transform.right * x + transform.forward * z;

			controller.Move (move * speed * Time.deltaTime);

		}
}
