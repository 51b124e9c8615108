using UnityEngine;

namespace StickyStickStuckPackage{
	public class ShootBow : MonoBehaviour {
		public GameObject arrow;
		public string inputControl = "Jump";
		public float bulletPower = 1000f;
		public float arrowLife = 30f;
		private bool fire;
		
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
			// A press lasts one frame, which may hold no physics step or several, so it is kept
			// here for the next FixedUpdate.
			if (Input.GetButtonDown(inputControl)){
				fire = true;
			}
		}
		
		void FixedUpdate(){
			if (fire){
				fire = false;
				
				// This requires a parent with an Animation component.
				Animation animation = transform.parent.GetComponent<Animation>();
				
				// The parent's animation gates firing: presses during playback are ignored, so one
				// arrow is fired per draw.
				if(!animation.isPlaying){
					animation.Play();
					
					GameObject arrowObject = Instantiate(arrow, transform.position, transform.rotation) as GameObject;
					Rigidbody[] rigidbodies = arrowObject.GetComponentsInChildren<Rigidbody>();
					
					foreach(Rigidbody r in rigidbodies){
						r.rigidbody.AddForce(transform.forward * bulletPower);
					}
					
					DestroyObject(arrowObject, arrowLife);
				}
			}
		}
	}
}
