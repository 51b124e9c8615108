/*
 * Controls a digging enemy's animations and fires random projectiles through public methods that
 * other code calls. StopAnimation sets the animator speed to 0 and records the time.
 * AnimationCorrection runs every Update and restores speed 1 once the stop timer has run out.
 * RandomShootObject rolls a chance for each shot location and passes a random prefab to
 * ShootObject, which launches every rigidbody in the new copy.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyMoleDigging : MonoBehaviour {

	public AudioClip[] audioClip;
	public List<GameObject> shotObjects;
	public List<Transform> shotLocations;
	public string[] animationList;

	private Animator anim;
	private bool animationFlag;
	private float startTime;

	public float minShotPower = 250f;
	public float maxShotPower = 450f;
	public float minShotSpin = -100f;
	public float maxShotSpin = 100f;
	private float animationTimer = 1f;



	private void Start () {
		anim = GetComponent<Animator>();
		startTime = Time.time;
	}
	
	private void Update () {
		AnimationCorrection ();
	}
	
	public void AnimationCorrection() {
		// For example, StopAnimation(3) called at time 10 sets the speed back to 1 on the first
		// Update after time 13.
		if(animationFlag && anim != null && Time.time-animationTimer > startTime ){
			animationFlag = false;
			anim.speed = 1;
			startTime = Time.time;	
		}
	}

	public void PlayAnimation(int index){
		anim.Play (animationList [index]);
	}

	public void PlayerRandomAnimation() {
		// Index 0 is never chosen here, because the integer Random.Range excludes its upper bound
		// and starts at 1; needs at least two entries.
		anim.Play (animationList [Random.Range (1, animationList.Length)]);	
	}
	
	public void StopAnimation(float stopTimer){
		animationTimer = stopTimer;
		animationFlag = true;
		anim.speed = 0;
		startTime = Time.time;
	}

	public void RandomStopAnimation(float oddsOfStoping) {
		float oddsOfHappening = Random.Range (0f, 1f);
		// Random.Range(0f, 1f) can return 1, so odds of 1 or more always stop; odds of 0.25 stop
		// about one call in four.
		if (oddsOfStoping >= oddsOfHappening) {
			// The integer Random.Range returns 2, 3 or 4, used as a stop length in seconds.
			StopAnimation (Random.Range (2, 5));
		}
	}

	public void ShootObject(GameObject shotObject, Transform shotLocation){				
		GameObject shooterObject = Instantiate (shotObject, shotLocation.position, shotLocation.rotation) as GameObject;			
		// The copy becomes a child of this object.
		shooterObject.transform.parent = gameObject.transform;
		Rigidbody[] rBArray = shooterObject.GetComponentsInChildren<Rigidbody>();

		foreach(Rigidbody rB in rBArray) {
			// Force acts along the shot location's up axis with a random size between minShotPower
			// and maxShotPower; torque acts around the world z axis.
			rB.rigidbody.AddForce(shotLocation.up * Random.Range(minShotPower, maxShotPower));			
			rB.rigidbody.AddTorque(Vector3.forward * Random.Range(minShotSpin, maxShotSpin));
		}
	}

	public void RandomShootObject(float chance) {
		foreach (Transform shotLocation in shotLocations) {
			if(chance >= Random.Range(0f, 1f)) {
				// The integer Random.Range excludes Count, so any prefab can be picked;
				// shotObjects must not be empty.
				GameObject shotObject = shotObjects[Random.Range(0, shotObjects.Count)];
				ShootObject(shotObject, shotLocation);
			}
		}

	}

	private void PlaySound(int index) {
		AudioSource AS = GetComponent<AudioSource>();
		AS.clip = audioClip[index];
		AS.Play();
	}
}
