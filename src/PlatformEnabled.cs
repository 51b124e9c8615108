using UnityEngine;

public class PlatformEnabled : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        // Disables its object as soon as it awakes.
        gameObject.SetActive(false);
	}
}
