/*
 * On each of its first maxBounceEffects collisions, the object spawns an effect at the first
 * contact point and schedules its own removal. After that, if destroyOnFinalBounce is set, the
 * next collision spawns destroyEffect and removes the object at once.
 */
using UnityEngine;

public class ThrowableObject : MonoBehaviour {

	public GameObject effect;
	public GameObject destroyEffect;
	public float maxBounceEffects = 1;
	public bool destroyOnFinalBounce;
	public float destroyEffectTimer = 5f;
	public float destroyObjectTimer = 5f;

	private float bounceCounter;

	void Start () {
		bounceCounter = 0;
	}

	void Update () {			
	}

	void OnCollisionEnter(Collision collision){
		if(bounceCounter < maxBounceEffects) {			
			if (effect != null) {
				GameObject feffect = Instantiate (effect, collision.contacts[0].point, new Quaternion()) as GameObject;
				feffect.transform.parent = collision.gameObject.transform.root;
				Destroy (feffect, destroyEffectTimer);		
			}
			// Each early bounce schedules another removal. With maxBounceEffects at 1, the first
			// collision raises the counter to 1 and the second one goes to the else branch.
			Destroy(gameObject, destroyObjectTimer);
			bounceCounter++;
		} else if (bounceCounter >= maxBounceEffects && destroyOnFinalBounce) {
			if (destroyEffect != null) {
				GameObject deffect = Instantiate (destroyEffect, collision.contacts[0].point, new Quaternion()) as GameObject;
				deffect.transform.parent = collision.gameObject.transform.root;
				Destroy (deffect, destroyEffectTimer);	
			}
			Destroy(gameObject);
		}
	}
}
