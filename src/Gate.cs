/*
 * Sets up one level segment in Awake and then offers public methods that animate, flip and show or
 * hide its direct children. For each spawn tag, every child carrying that tag gets a
 * SpawnRandomObject component, with that tag's own prefab list and spawn percentage. The two
 * back-prop groups also get random scaling and falling sorting orders. Afterwards only one
 * randomly chosen Item spawn point stays active. Timed animation stops work in two steps:
 * StopAnimation freezes the animator, and AnimationCorrection, run from FixedUpdate, lets it play
 * again.
 */
using UnityEngine;
using System.Linq;

public class Gate : MonoBehaviour {

	public GameObject[] backPropObjects;
	public GameObject[] backProp2Objects;
	public GameObject[] itemObjects;
	public GameObject[] characterObjects;
	public GameObject[] characterStaticObjects;

	public string[] animationList;

	public float backPropPercentage = 1f;
	public float backProp2Percentage = 1f;
	public float itemPercentage = 1f;
	public float characterPercentage = 1f;
	public float characterStaticPercentage = 1f;
	public bool characterStaticRotate = false;

	public string nextGateName = string.Empty;
	public bool excludeGate = false;

	private Animator anim;
	private bool animationFlag;
	private float animationTimer = 1f;
	private float startTime;

	private static readonly string spawn_BackPropTag = "Spawn_BackProp";
	private static readonly string spawn_BackProp2Tag = "Spawn_BackProp2";
	private static readonly string spawn_ItemTag = "Spawn_Item";
	private static readonly string spawn_CharacterTag = "Spawn_Character";
	private static readonly string spawn_CharacterStaticTag = "Spawn_Character_Static";

	void Awake () {

		anim = GetComponent<Animator>();
		startTime = Time.time;

		// The first back-prop group counts its sorting orders down from 0 and the second from -10.
		// With three children each, they get 0, -1, -2 and -10, -11, -12.
		SpawnObjects (spawn_BackPropTag, backPropObjects, backPropPercentage, "Back Props", 0, true);
		SpawnObjects (spawn_BackProp2Tag, backProp2Objects, backProp2Percentage, "Back Props", -10, true);
		SpawnObjects (spawn_ItemTag, itemObjects, itemPercentage, false);
		SpawnObjects (spawn_CharacterTag, characterObjects, characterPercentage, false);
		SpawnObjects (spawn_CharacterStaticTag, characterStaticObjects, characterStaticPercentage, characterStaticRotate);

		// This runs after the Item spawners are attached and hides every Item spawn point except
		// one.
		SetupNumberOfItemsVisable ();
	}

	void Start () {
	}
	
	void Update () {
	}

	void FixedUpdate () {
		AnimationCorrection();
	}

	/// <summary>
	/// Gives each tagged child its own copy of the prefab array. When randomRotate is set, it turns
	/// on a flip with a 0.5 chance. It also plays the child's Animation component if the child has
	/// one.
	/// </summary>
	private void SpawnObjects(string tag, GameObject[] spawnedObjects, float spawnPercentage, bool randomRotate) {
		foreach (Transform child in GetAllChildTransformsByTag(tag)) {
			SpawnRandomObject sRO = child.gameObject.AddComponent<SpawnRandomObject>();  		
			sRO.spawnObjects = new GameObject[spawnedObjects.Length];
			for (int i = 0; i < spawnedObjects.Length; ++i) {
				sRO.spawnObjects[i] = spawnedObjects[i];
			}
			sRO.spawnPercentage = spawnPercentage;
			if(randomRotate) { 
				sRO.useRandomFlip = true;
				sRO.randomFlipPercentage = 0.5f;	
			}
			if(child.GetComponent<Animation>() != null) { 
				child.GetComponent<Animation>().Play();
			}
		}
	}

	/// <summary>
	/// Adds random scaling between 1.8 and 2.2 and a sorting override to the plain overload.
	/// startingSortLayer is a value parameter that drops by one per child, so each later child gets
	/// a lower order and draws behind the ones before it.
	/// </summary>
	private void SpawnObjects(string tag, GameObject[] spawnedObjects, float spawnPercentage, string sortLayerName, int startingSortLayer, bool randomRotate) {
		foreach (Transform child in GetAllChildTransformsByTag(tag)) {
			SpawnRandomObject sRO = child.gameObject.AddComponent<SpawnRandomObject>();  		
			sRO.spawnObjects = new GameObject[spawnedObjects.Length];
			for (int i = 0; i < spawnedObjects.Length; ++i) {
				sRO.spawnObjects[i] = spawnedObjects[i];
			}
			sRO.spawnPercentage = spawnPercentage;
			if(randomRotate) { 
				sRO.useRandomFlip = true;
				sRO.randomFlipPercentage = 0.5f;	
			}
			sRO.useRandomScaling = true;
			sRO.minRandomScaling = 1.8f;
			sRO.maxRandomScaling = 2.2f;
			sRO.useSortingOrderOverride = true;
			sRO.sortingOrderNameOverride = sortLayerName;
			sRO.sortingOrderOverride = startingSortLayer;
			if(child.GetComponent<Animation>() != null) { 
				child.GetComponent<Animation>().Play();
			}
			startingSortLayer--;
		}
	}

	public void SetupNumberOfItemsVisable() {
		Transform[] itemLocation = GetAllChildTransformsByTag (spawn_ItemTag);

		// With four spawn points, randomIndex is 0 to 3 and only that one stays active; with none,
		// the loop does nothing.
		int randomIndex = Random.Range (0, itemLocation.Length);
		for (int i = 0; i < itemLocation.Length; ++i) {
			if(i != randomIndex) {
				itemLocation[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Looping over a Transform yields only its direct children, so deeper descendants with the tag
	/// are not found.
	/// </summary>
	private Transform[] GetAllChildTransformsByTag(string tag) {
		return (from Transform c 
		        in gameObject.transform 
		        where c.gameObject.tag == tag 
		        select c).ToArray ();
	}

	private Transform[] GetAllChildTransformsByName(string name) {
		return (from Transform c 
		        in gameObject.transform 
		        where c.gameObject.name == name 
		        select c).ToArray ();
	}

	public void AnimationCorrection() {
		if(animationFlag && anim != null && Time.time-animationTimer > startTime ){
			animationFlag = false;
			anim.speed = 1;
			startTime = Time.time;	
		}
	}

	public void FlipByTag(string tag) {
		foreach (Transform child in GetAllChildTransformsByTag(tag)) {
			for(int i = 0; i < child.gameObject.transform.childCount; i++) {
				Transform cTransform = child.gameObject.transform.GetChild(i);
				// Rotate adds these angles to each grandchild's current local rotation, so it
				// includes the gate's own x and z angles as well as y plus 180. With an unrotated
				// gate this is a half turn about y, and a second call turns it back.
				cTransform.Rotate(transform.eulerAngles.x, transform.eulerAngles.y + 180, transform.eulerAngles.z);
			}
		}
	}

	public void FlipByName(string name) {
		foreach (Transform child in GetAllChildTransformsByName(name)) {
			for(int i = 0; i < child.gameObject.transform.childCount; i++) {
				Transform cTransform = child.gameObject.transform.GetChild(i);
				cTransform.Rotate(transform.eulerAngles.x, transform.eulerAngles.y + 180, transform.eulerAngles.z);				
			}
		}
	}

	public void SetActiveByName(string name) {
		foreach (Transform child in GetAllChildTransformsByName(name)) {
			child.gameObject.SetActive(true);
		}
	}

	public void SetNotActiveByName(string name) {
		foreach (Transform child in GetAllChildTransformsByName(name)) {
			child.gameObject.SetActive(false);
		}
	}

	public void PlayAnimation(int index){
		anim.Play (animationList [index]);
	}

	public void PlayerRandomAnimation() {
		// As in the digging mole, index 0 is never chosen, and at least two entries are needed.
		anim.Play (animationList [Random.Range (1, animationList.Length)]);	
	}

	public void SetAnimationSpeed(float speed){
		// A speed set here is overwritten with 1 when a running timed stop ends.
		anim.speed = speed;
	}

	public void StopAnimation(float stopTimer){
		animationTimer = stopTimer;
		animationFlag = true;
		anim.speed = 0;
		startTime = Time.time;
	}

	public void RandomStopAnimation(float oddsOfStoping) {
		float oddsOfHappening = Random.Range (0f, 1f);
		if (oddsOfStoping >= oddsOfHappening) {
			// The stop lasts 2, 3 or 4 seconds.
			StopAnimation (Random.Range (2, 5));
		}
	}
}
