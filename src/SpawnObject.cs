/*
 * Spawns one prefab at start, with probability spawnPercentage, as a child at this object's
 * position and rotation, and can optionally override its sorting order.
 */
using UnityEngine;

public class SpawnObject : MonoBehaviour 
{
  public GameObject spawnObject;
  
  public bool useSortingOrderOverride;
  
  public int sortingOrderOverride;
  
  public float spawnPercentage = 1f;

  // Use this for initialization
  void Start () 
  {
    SpawnObjectOrNot();
  }
  
  // Update is called once per frame
  void Update ()
  {
  
  }
  
  void SpawnObjectOrNot()
  {
    // The float Range includes 1, so even a percentage of 1 fails when the roll is exactly 1.
    if(spawnPercentage > UnityEngine.Random.Range(0f, 1f))
    {
      GameObject spawnedObject = Instantiate(spawnObject, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
      
      spawnedObject.transform.parent = transform;
      
      if(useSortingOrderOverride)
      {
        spawnedObject.renderer.sortingOrder = sortingOrderOverride;
      }
    }
  }
}
