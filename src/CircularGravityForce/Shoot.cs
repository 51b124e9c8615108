using UnityEngine;

namespace CircularGravityForce{
	public class Shoot : MonoBehaviour {
		public GameObject bullet;
		public string inputControl = "Jump";
		public float bulletPower = 1000f;
		public float bulletLife = 10f;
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
				GameObject bulletObject = Instantiate(bullet, transform.position, transform.rotation) as GameObject;
				Rigidbody[] rigidbodies = bulletObject.GetComponentsInChildren<Rigidbody>();
				
				foreach(Rigidbody r in rigidbodies){
					// Every child rigidbody gets the same push along this object's forward, so
					// multi-body bullets keep together.
					r.rigidbody.AddForce(transform.forward * bulletPower);
				}
				
				// The bullet is removed after bulletLife seconds.
				DestroyObject(bulletObject, bulletLife);
			}
		}
	}
}
