/*
 * Each frame, turns the CircularGravity component on the same object on while the configured
 * button is held, and off otherwise.
 */
using UnityEngine;

namespace CircularGravityForce{
	public class EnableCircularGravityControls : MonoBehaviour {
		
		public string inputCircularGravity = "Jump";
		
		// Use this for initialization
		void Start () {
			// Starts disabled so nothing pulls before the first Update reads input.
			EnableCircularGravity(false);
		}
		
		// Update is called once per frame
		void Update () {
			if(Input.GetButton(inputCircularGravity)){
				EnableCircularGravity(true);
			}else{
				EnableCircularGravity(false);
			}
				
		}
		
		private void EnableCircularGravity(bool enable){
			// Requires a CircularGravity on this object; it is looked up again on every call.
			CircularGravity circularGravity = GetComponent<CircularGravity>(); 
			
			circularGravity.enable = enable;
		}
	}
}
