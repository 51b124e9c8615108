using UnityEngine;

namespace CircularGravityForce{
	public class MoveVacuum : MonoBehaviour {
		public float movementSpeed;
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
			float h = movementSpeed * Input.GetAxis("Horizontal");
			float v = movementSpeed * Input.GetAxis("Vertical");
				
			if(h != 0){
				// At speed 2 and full axis tilt, the object moves 2 units per second in local
				// space.
				transform.Translate(new Vector3(h * Time.deltaTime, 0, 0));
			}
			if(v != 0){
				transform.Translate(new Vector3(0, 0, v * Time.deltaTime));
			}
		}
	}
}
