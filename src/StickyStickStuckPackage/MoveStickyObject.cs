/*
 * Moves a Rigidbody from input in physics steps: the axes change X and Z velocity directly, and
 * holding Jump pushes it upward.
 */
using UnityEngine;

namespace StickyStickStuckPackage{
	public class MoveStickyObject : MonoBehaviour {
		public float movementForce = 3.0f;
		public float jumpforce = 100;
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
			
		}
		
		void FixedUpdate(){
			float h = movementForce * Input.GetAxis("Horizontal");
			float v = movementForce * Input.GetAxis("Vertical");
				
			if(h != 0){
				// VelocityChange ignores mass: with movementForce 3 and an axis of 1, speed grows
				// by 3 every step.
				transform.rigidbody.AddForce(new Vector3(h, 0, 0), ForceMode.VelocityChange);
			}
			if(v != 0){
				transform.rigidbody.AddForce(new Vector3(0, 0, v), ForceMode.VelocityChange);
			}
			
			if(Input.GetButton("Jump"))
			{
				// This uses the default force mode, so the result depends on mass and step time,
				// and it repeats on every step while Jump is held.
				rigidbody.AddForce(Vector3.up * jumpforce);
			}
			
		}
	}
}
