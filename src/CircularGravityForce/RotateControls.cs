/*
 * Turns this object each frame from input: the horizontal axis yaws about local Y and the vertical
 * axis rolls about local Z.
 */
using UnityEngine;

namespace CircularGravityForce{
	public class RotateControls : MonoBehaviour {
		public float speed = 50f;
		
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
			transform.rotation = transform.localRotation;
			
			float h = Input.GetAxis("Horizontal");
			float v = Input.GetAxis("Vertical");
			
			if(h != 0){
				// The speed is in degrees per second: with speed 50, h at 1 and a 0.02 s frame,
				// the object turns 1 degree.
				transform.Rotate(new Vector3(0, h, 0) * speed * Time.deltaTime);
			}
			if(v != 0){
				transform.Rotate(new Vector3(0, 0, v) * speed * Time.deltaTime);
			}
			
		}
	}
}
