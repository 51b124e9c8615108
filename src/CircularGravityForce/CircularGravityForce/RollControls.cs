/*
 * Pushes this object's Rigidbody from player input on every physics step. The horizontal and
 * vertical axes drive world X and Z, and the scroll wheel drives world Y.
 */
using UnityEngine;

namespace CircularGravityForce.CircularGravityForce{
	public class RollControls : MonoBehaviour {
		public float movementForce = 3.0f;

		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
			
		}
		
		/// <summary>
		/// VelocityChange ignores mass and adds the value straight to velocity each step. For
		/// example, with movementForce 3 and a full axis of 1, velocity grows by 3 units per second
		/// every step.
		/// </summary>
		void FixedUpdate(){
			float h = movementForce * Input.GetAxis("Horizontal");
			float v = movementForce * Input.GetAxis("Vertical");
			float w = movementForce * Input.GetAxis("Mouse ScrollWheel");
				
			if(h != 0){
				transform.rigidbody.AddForce(new Vector3(h, 0, 0), ForceMode.VelocityChange);
			}
			if(v != 0){
				transform.rigidbody.AddForce(new Vector3(0, 0, v), ForceMode.VelocityChange);
			}
			if(w != 0){
				// The scroll push is scaled four times: with movementForce 3 and w at 1, upward
				// velocity grows by 12.
				transform.rigidbody.AddForce(new Vector3(0, w * 4, 0), ForceMode.VelocityChange);
			}
		}
	}
}
