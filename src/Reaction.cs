/*
 * Reacts when an object tagged Player enters the trigger. A Death object sets the Player's isDead,
 * which ProgramLogic turns into the Dead state. A Heal object plays its taken animation, spawns
 * the optional effect under the root and restores the player's size.
 */
using UnityEngine;

public class Reaction : MonoBehaviour {

public enum ObjectType {Death, Heal};
	
	public GameObject effect;
	public AudioClip[] audioClip;
	public ObjectType objectType;
	public float destroyEffectTimer = 5.0f;
	
	private Animator anim;

	void Awake () {

		anim = GetComponent<Animator>();
		
	}
    // Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider collision){
		if(collision.gameObject.tag == "Player")
		{
			switch(objectType)
			{
			case ObjectType.Death:
				FindObjectOfType<Player>().isDead = true;
				break;
			case ObjectType.Heal:
				anim.Play("Item - Taken");
				if (effect != null) 
				{ 
					GameObject clone = Instantiate (effect, transform.position, effect.transform.rotation) as GameObject;
					// Parenting the effect to the root keeps it moving with the level.
					clone.transform.parent = transform.root;

					// The effect clone is removed after destroyEffectTimer seconds, on its own
					// schedule.
					Destroy (clone, destroyEffectTimer);
				}

				FindObjectOfType<Player>().RestorePlayerSize();
				break;
			}
		}
	}
	
	void PlaySound(int index){
	
		AudioSource audioSource = GetComponent<AudioSource>();
		audioSource.clip = audioClip[index];
		audioSource.Play();
	}
}
