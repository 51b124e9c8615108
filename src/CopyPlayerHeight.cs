/*
 * Each frame, moves this object to the player's world height while keeping its own x and z.
 */
using UnityEngine;
using CircularGravityForce;

public class CopyPlayerHeight : MonoBehaviour {

	public GameObject player;

	void Start () {		
	}
	
	void Update () {
		if (player != null) {
			gameObject.transform.position = new Vector3 (gameObject.transform.position.x, player.transform.position.y, gameObject.transform.position.z);
		}
	}
}
