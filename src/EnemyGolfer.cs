/*
 * Unity component that drives an enemy golfer: it plays named Animator states, launches a shot
 * prefab with random force and spin, spawns timed drop effects, and plays sounds and a dirt
 * particle system. The Animator is fetched in Start, so the animation methods need Start to have
 * run first.
 */
using UnityEngine;

public class EnemyGolfer : MonoBehaviour {

	public AudioClip[] audioClip;
	public GameObject shotObject;
	public GameObject dropEffect;
	public Transform[] dropEffectLocation;
	public GameObject dirtEffect;
	public Transform shotLocation;
	public string[] animationList;
	public float dropEffectDestroyTimer = 5.0f;

	public float minShotPower = 250.0f;
	public float maxShotPower = 450.0f;
	public float minShotSpin = -100.0f;
	public float maxShotSpin = 100.0f;

	private	Animator	anim;


	// Use this for initialization
	void Start ()
	{
		anim = GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	public void PlayAnimation(int index)
	{
		anim.Play (animationList[index]);
	}

	public void PlayerRandomAnimation()
	{
		// Unity's integer Random.Range excludes the maximum and starts at 1, so entry 0 is never
		// picked; a four-entry list yields indices 1 to 3.
		anim.Play (animationList[Random.Range (1, animationList.Length)]);
	}

	public void ShootObject()
	{
		GameObject obj = Instantiate (shotObject, shotLocation.position, shotLocation.rotation) as GameObject;
		obj.transform.parent = gameObject.transform;
		Rigidbody[] rbs = obj.GetComponentsInChildren<Rigidbody> ();
		foreach (Rigidbody rb in rbs)
		{
			// Each Rigidbody in the shot, nested ones included, gets its own random push along the
			// shot point's up axis (250 to 450 by default) and spin around world z.
			rb.rigidbody.AddForce(shotLocation.up * Random.Range (minShotPower, maxShotPower));
			rb.rigidbody.AddTorque(Vector3.forward * Random.Range (minShotSpin, maxShotSpin));

		}
	}

	public void DropEffect()
	{
		if (dropEffect != null && dropEffectLocation.Length > 0)
		{
			foreach (Transform t in dropEffectLocation)
			{
				GameObject spawnedObj = Instantiate(dropEffect, t.position, dropEffect.transform.rotation) as GameObject;
				spawnedObj.transform.parent = transform.root;
				// Each spawned effect is removed after dropEffectDestroyTimer seconds, five by
				// default.
				Destroy (spawnedObj, dropEffectDestroyTimer);
			}
		}
	}

	private void PlaySound(int index)
	{
		AudioSource aud = GetComponent<AudioSource>();
		// The clip is swapped on the same AudioSource, so a new sound cuts off one still playing.
		aud.clip = audioClip[index];
		aud.Play ();
	}

	public void PlayPartical()
	{
		dirtEffect.particleSystem.Play ();
	}
}
