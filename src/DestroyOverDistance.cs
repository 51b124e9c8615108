/*
 * Destroys its object once it is more than distance from startLocation along any one axis, so the
 * bound is a cube.
 */
using UnityEngine;

public class DestroyOverDistance : MonoBehaviour {
    
	public float distance;
	public Vector3 startLocation;

	// Use this for initialization
	void Start () {
	}

	void FixedUpdate () {

		if(Mathf.Abs(startLocation.x - transform.position.x) > distance ||
		   Mathf.Abs(startLocation.y - transform.position.y) > distance ||
		   Mathf.Abs(startLocation.z - transform.position.z) > distance )
		{
			Destroy (gameObject);
		}
	}
}
