/*
 * Runs the player's controls and death check. While the player is alive and unlocked, holding the
 * input button turns on the circular gravity force and the jet animations and shrinks the player;
 * releasing the button turns them off. isDead becomes true when the player shrinks below
 * targetScale or touches anything not tagged Player, Item or Wall. After that, Update plays the
 * death animation instead of reading input. RestorePlayerSize puts the scale back to 1.
 */
using UnityEngine;
using System.Collections.Generic;
using CircularGravityForce;

public class Player : MonoBehaviour {

	public AudioClip[] audioClip;
	public CircularGravityForce.CircularGravity cGF;
	public List<GameObject> jetEffects;
	public List<GameObject> deathEffects;
	public bool isDead;
	public bool playerLocked;
	public Animator anim_eye;

	private static readonly string tagPlayer = "Player";
	private static readonly string tagItem = "Item";
	private static readonly string tagWall = "Wall";

	public string inputCircularGravity = "Fire1";
	private Animator anim;
	public GameObject jetEffect;
	public GameObject deathEffect;

	public bool isShrinking = true;
	public float shrinkSpeed = 0.05f;
	public float targetScale = 0.25f;
	public float deathEffectLife = 5f;
	public float destroyJetEffectTimmer = 5f;
	public float destroyDeathEffectTimer = 5f;

	private void SetBoolParam(string param, bool enable)
	{
		anim.SetBool(param, enable);
	}

	void Start () {
		anim = GetComponent<Animator>();

		// Jetting starts switched off, so cGF and anim_eye must be assigned before Start runs.
		Enablejetting(false);
	}
	
	void Update () {
		if (isDead == true) {
			anim.Play("Player - Death");
		} else if (isDead == false && playerLocked == false) {
			if (Input.GetButton (inputCircularGravity)) {
				Enablejetting(true);
				ShrinkPlayer();
			} else {
				Enablejetting(false);
			}		
		}
	}

	void OnCollisionEnter(Collision collision) {
		CheckIfDead (collision.gameObject);		
	}

	void OnTriggerEnter(Collider collision) {
		CheckIfDead (collision.gameObject);
	}

	private void CheckIfDead(GameObject other){
		// Any other tag counts as deadly, Untagged included; once dead, further contacts change
		// nothing.
		if(other.tag != tagPlayer && other.tag != tagItem && other.tag != tagWall && isDead == false) {
			isDead = true;
		}
	}

	private void ShrinkPlayer() {
		if (isShrinking) {		
			// All axes shrink equally. With shrinkSpeed 0.05, going from scale 1 to 0.25 takes
			// 0.75 / 0.05 = 15 seconds of held input.
			transform.localScale -= (Vector3.one * Time.deltaTime * shrinkSpeed);
			ShrinkParticalEffects ();
			// Only x is checked, which is enough because all axes shrink together.
			if (transform.localScale.x < targetScale){
				isShrinking = false;			
				isDead = true;
			}
		}
	}

	private void Enablejetting(bool enable) {
		cGF.enable = enable;
		anim.SetBool("isJetting", enable);
		anim_eye.SetBool("isJetting", enable);
	}

	public void RestorePlayerSize() {
		anim.Play ("Player - Item");
		anim_eye.Play ("Player - Eyes Pickup");
		// Only scale and animations change here; isShrinking and isDead keep their values.
		transform.localScale = Vector3.one;
	}

	private void PlaySound(int index) {
		AudioSource AS = GetComponent<AudioSource>();
		AS.clip = audioClip[index];
		AS.Play();
	}

	private void DisablePlayer() {
		rigidbody.isKinematic = true;
		collider.isTrigger = true;
	}

	private void ShrinkParticalEffects() {
		// The particle start size is half the player's x scale, so scale 0.5 gives 0.25. Each
		// effect object and its first child need a particle system.
		deathEffect.particleSystem.startSize = transform.localScale.x / 2;
		deathEffect.transform.GetChild (0).gameObject.particleSystem.startSize = transform.localScale.x / 2;	

		jetEffect.particleSystem.startSize = transform.localScale.x / 2;
		jetEffect.transform.GetChild (0).gameObject.particleSystem.startSize = transform.localScale.x / 2;	
	}

	private void CreateDeathEffect() {
		if (deathEffect != null) {
			GameObject effect = Instantiate (deathEffect, transform.position, deathEffect.transform.rotation) as GameObject;
			effect.transform.parent = transform.root;
			ShrinkParticalEffects();		
			// The copy is removed after destroyDeathEffectTimer seconds.
			Destroy (effect, destroyDeathEffectTimer);
		}
	}

	private void CreateJetEffect() {
		if (jetEffect != null) {
			GameObject effect = Instantiate (jetEffect, transform.position, jetEffect.transform.rotation) as GameObject;
			effect.transform.parent = transform.root;	
			ShrinkParticalEffects();
			// The copy is removed after destroyJetEffectTimmer seconds.
			Destroy (effect, destroyJetEffectTimmer);
		}
	}

	public void PlayPartical() {
		jetEffect.particleSystem.Play ();
	}
}
