using UnityEngine;

public class DestroyOnTouch : MonoBehaviour {

	public float timer = 0;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnCollisionEnter(Collision collision){
		// Any collision destroys the object after timer seconds; 0 destroys it at the end of the
		// frame.
		Destroy (gameObject, timer);
	}
}
