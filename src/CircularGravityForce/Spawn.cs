using UnityEngine;

namespace CircularGravityForce{
	public class Spawn : MonoBehaviour {
		public GameObject spawnObject;
		public string inputControl = "Jump";
		public float spawnLife = 10f;
		
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		
		void FixedUpdate(){
			if (Input.GetButtonDown(inputControl)){
				GameObject gameObject = Instantiate(spawnObject, transform.position, transform.rotation) as GameObject;
				
				// Each copy is destroyed spawnLife seconds later, so repeated presses don't pile
				// up objects.
				DestroyObject(gameObject, spawnLife);
			}
		}
	}
}
