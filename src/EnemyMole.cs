/*
 * Drives a mole enemy's animator from how it moves each physics step, and reacts to hits reported
 * by its collision checks. FixedUpdate runs AnimateMole and then HitLogic. AnimateMole samples the
 * parent's local position (or its own, if it has no parent) about every 0.1 seconds to set
 * "isStill". It also sets "jump" from a ground line test. HitLogic spawns a timed effect, hides
 * the parent object, and clears the hit flags.
 */
using UnityEngine;
using System.Linq;

public class EnemyMole : MonoBehaviour {
	
	public AudioClip[] audioClip;
	public Transform groundCheck;
	public CollisionCheck[] collisionChecks;
	public GameObject collisionEffect;
	public Vector3 effectOffset = new Vector3(0, 0, 0);

	private bool wasHit;
	private Animator anim;
	private float startTime;
	private Vector3 prevTranLoc;

	void Start () {
		wasHit = false;
		anim = GetComponent<Animator>();
		startTime = Time.time;
		if (transform.parent != null) {
			prevTranLoc = transform.parent.gameObject.transform.localPosition;
		} else {
			prevTranLoc = transform.localPosition;	
		}
	}
	
	void FixedUpdate () {
		AnimateMole ();
		HitLogic ();
	}

	private void AnimateMole() {	
		// For example, with startTime at 5.0 the comparison runs once Time.time passes 5.1,
		// against the position saved at that earlier sample.
		if (Time.time-0.1f > startTime) {	
			if (transform.parent != null) {
				anim.SetBool ("isStill", transform.parent.gameObject.transform.localPosition == prevTranLoc);
				prevTranLoc = transform.parent.gameObject.transform.localPosition;
			} else {
				anim.SetBool ("isStill", transform.localPosition == prevTranLoc);
				prevTranLoc = transform.localPosition;	
			}
			startTime = Time.time;
		}
		// Linecast is true when a collider lies between the mole and groundCheck, so "jump" is set
		// only when nothing is found there.
		anim.SetBool ("jump", !Physics.Linecast (transform.position, groundCheck.position));
	}

	private void HitLogic(){
		if (!wasHit) {
			// An empty collisionChecks array gives false, so nothing happens.
			if (collisionChecks.Any(x => x.hit)) {
				if (collisionEffect != null) {
					GameObject effect = Instantiate (collisionEffect, transform.position + effectOffset, new Quaternion ()) as GameObject;
					// The effect is placed under the top of this hierarchy, and Destroy removes it
					// after 10 seconds.
					effect.transform.parent = transform.root;
					Destroy (effect, 10f);
					if (gameObject.transform.parent != null) {
						gameObject.transform.parent.gameObject.SetActive(false);
					}
				}
				// All flags are cleared so the same hit is not handled again next step; this runs
				// even when no effect prefab is set.
				foreach(CollisionCheck collisionCheck in collisionChecks) {
					collisionCheck.hit = false;
				}
			}			
		}
	}
	
	private void PlaySound(int index) {
		AudioSource AS = GetComponent<AudioSource>();
		AS.clip = audioClip[index];
		AS.Play();
	}
}
