using UnityEngine;

namespace CircularGravityForce{
	public class RotateAround : MonoBehaviour {
		public GameObject rotateAroundObject;
		public float speed = 10f;
		public Vector3 axis = Vector3.up;
		// Use this for initialization
		void Start () {
			
		}
		
		// Update is called once per frame
		void Update () {
			// Orbits the target's current position at speed degrees per second about axis.
			transform.RotateAround(rotateAroundObject.transform.position, axis, speed * Time.deltaTime);
		}
	}
}
