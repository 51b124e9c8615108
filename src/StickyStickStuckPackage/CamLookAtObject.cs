using UnityEngine;

namespace StickyStickStuckPackage{
	public class CamLookAtObject : MonoBehaviour {
		public GameObject lookAtGameObject;

		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
			// Turns the main camera, not this object, toward the target.
			Camera.main.transform.LookAt(lookAtGameObject.transform);
		}
	}
}
