/*
 * Spawns a timed effect whenever the pigeon's collision check reports a hit, and marks the pigeon
 * as hit so its eye sprites change. Update runs EyeCheck before HitLogic, so the eyes change on
 * the frame after the hit.
 */
using UnityEngine;

public class EnemyPigeon : MonoBehaviour {
	
	public AudioClip[] audioClip;
	public SpriteRenderer[] eyes;
	public CollisionCheck collisionCheck;
	public GameObject collisionEffect;
	public Vector3 effectOffset = new Vector3(0, 0, 0);

	public bool wasHit;

	void Start () {
		wasHit = false;
	}

	private void Update () {
		EyeCheck ();
		HitLogic ();
	}

	private void EyeCheck() {
		// Index 0 is the normal eye and index 1 the hit eye; arrays with fewer than two entries
		// are left alone.
		if (eyes.Length > 1) {
			if (wasHit) {
				eyes[1].enabled = true;
				eyes[0].enabled = false;
			} else {
				eyes[1].enabled = false;
				eyes[0].enabled = true;
			}
		}
	}

	private void HitLogic(){
		// Clearing the flag makes each reported hit spawn only one effect.
		if (collisionCheck.hit ) {
			if (collisionEffect != null) {
				GameObject effect = Instantiate (collisionEffect, transform.position + effectOffset, new Quaternion ()) as GameObject;
				effect.transform.parent = transform.root;
				Destroy (effect, 10f);
			}
			collisionCheck.hit = false;
			wasHit = true;
		}
	}

	private void PlaySound(int index) {
		AudioSource AS = GetComponent<AudioSource>();
		AS.clip = audioClip[index];
		AS.Play();
	}
}
