/*
 * Aims a bow from input: the horizontal axis yaws about local Y and the vertical axis pitches
 * about local X.
 */
using UnityEngine;

namespace StickyStickStuckPackage{
	public class RotateBowControls : MonoBehaviour {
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
				transform.Rotate(new Vector3(0, h, 0) * speed * Time.deltaTime);
				// Resetting the Z angle after each yaw stops roll from building up when yaw and
				// pitch mix.
				float angleX = transform.localEulerAngles.x;
				float angleY = transform.localEulerAngles.y;
				transform.localEulerAngles = new Vector3 (angleX, angleY, 0);
			}
			if(v != 0){
				// Negated so that positive vertical input tilts the forward direction upward.
				transform.Rotate(new Vector3(-v, 0, 0) * speed * Time.deltaTime);
			}
			
		}
	}
}
