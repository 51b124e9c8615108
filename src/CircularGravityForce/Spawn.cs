using UnityEngine;

namespace CircularGravityForce{
	public class Spawn : MonoBehaviour {
		public GameObject spawnObject;
		public string inputControl = "Jump";
		public float spawnLife = 10f;
		private bool spawn;
		
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
			// A press lasts one frame, which may hold no physics step or several, so it is kept
			// here for the next FixedUpdate.
			if (Input.GetButtonDown(inputControl)){
				spawn = true;
			}
		}
		
		void FixedUpdate(){
			if (spawn){
				spawn = false;
				GameObject spawnedObject = Instantiate(spawnObject, transform.position, transform.rotation) as GameObject;
				
				// Each copy is destroyed spawnLife seconds later, so repeated presses don't pile
				// up objects.
				DestroyObject(spawnedObject, spawnLife);
			}
		}
	}
}
