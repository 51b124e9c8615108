using UnityEngine;

namespace CircularGravityForce{
	public class SceneTimeScale : MonoBehaviour {
	
		[Range(0f, 1f)]
		public float time = 1f;
		
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
			// This is reapplied every frame, so inspector changes at runtime take effect
			// immediately.
			Time.timeScale = time;
		}
	}
}
