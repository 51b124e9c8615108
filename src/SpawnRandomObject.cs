/*
 * At start, may spawn one prefab picked at random from spawnObjects, as a child at this position.
 * It can optionally scale it evenly in x and y, turn it 180 degrees about Y, and set its sorting
 * layer and order.
 */
using UnityEngine;

public class SpawnRandomObject : MonoBehaviour 
{
  public GameObject[] spawnObjects;
  
  public bool useRandomScaling;
  
  public bool useRandomFlip;
  
  public float randomFlipPercentage;

  public bool useSortingOrderOverride;
  
  public int sortingOrderOverride;
  
  public float spawnPercentage = 1f;
  
  public float minRandomScaling = 1f;
  
  public float maxRandomScaling = 1f;
  
  public string sortingOrderNameOverride = "Default";

  // Use this for initialization
  void Start () 
  {
    SpawnObjectOrNot();
  }
  
  // Update is called once per frame
  void Update () 
  {
  
  }
  
  public void SpawnObjectOrNot()
  {
    // An empty array spawns nothing. Otherwise each entry has an equal chance of being picked.
    if(spawnObjects.Length > 0 && spawnPercentage > UnityEngine.Random.Range(0f, 1f))
    {
      GameObject spawnedObject = Instantiate(spawnObjects[UnityEngine.Random.Range(0, spawnObjects.Length)], gameObject.transform.position, gameObject.transform.rotation) as GameObject;

      spawnedObject.transform.parent = transform;
      
      if(useRandomScaling)
      {
        float scale = UnityEngine.Random.Range(minRandomScaling, maxRandomScaling);
        // Only x and y get the random scale, and the prefab's own z scale is kept.
        spawnedObject.transform.localScale = new Vector3(scale, scale, spawnedObject.transform.localScale.z);
      }
      
      if(useRandomFlip && randomFlipPercentage > UnityEngine.Random.Range(0f, 1f))
      {
        // Turning 180 degrees about Y mirrors a flat sprite horizontally.
        spawnedObject.transform.Rotate(0f, 180, 0f);
      }
      
      if(useSortingOrderOverride)
      {
        // Both the layer name and the order are set, and the layer defaults to "Default".
        spawnedObject.renderer.sortingLayerName = sortingOrderNameOverride;
        spawnedObject.renderer.sortingOrder = sortingOrderOverride;
      }
    }
  }
}
