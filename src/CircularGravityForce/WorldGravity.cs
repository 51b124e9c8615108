using UnityEngine;

namespace CircularGravityForce{
	public class WorldGravity : MonoBehaviour {
		public Vector3 worldGravity = new Vector3(0, 0, 0);

		// Use this for initialization
		void Start () {
			// This sets gravity for the whole scene once, and the default of zero removes it.
			Physics.gravity = worldGravity;
	
		}
		
		// Update is called once per frame
		void Update () {
			
		}
	}
}
