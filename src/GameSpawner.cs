/*
 * Builds an endless scrolling level from prefab parts. FixedUpdate calls SpawnObject every physics
 * step: it places the first part at the spawner, and after that adds a new part each time the
 * newest one has moved more than `size` away from the spawner. The next part is picked by genType:
 * the same prefab again, the next prefab in the easy, medium and hard lists taken as one list, or
 * a weighted random tier. Each placed part gets a ScrollLevel and a DestroyOverDistance set from
 * this spawner. `spawnObject`, `vectorDirection` and `size` are shared state that many methods
 * overwrite.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class GameSpawner : MonoBehaviour 
{
  public enum Direction
  {
    Up, Down, Forward, Back, Left, Right
  }
  
  public GameObject spawnObject;
  
  /// <summary>
  /// easyParts, mediumParts and hardParts are joined in that order for the InOrder and name
  /// lookups, and the random mode reads a Gate component from their entries.
  /// </summary>
  public List<GameObject> easyParts;
  
  /// <summary>
  /// A random roll of 0 to 299 picks this tier only if it is strictly greater than X and strictly
  /// less than Y.
  /// </summary>
  [Range(0, 300)]
  public int easyPartsX;
  [Range(0, 300)]
  public int easyPartsY = 300;
  
  public List<GameObject> mediumParts;
  
  [Range(0, 300)]
  public int mediumPartsX;
  [Range(0, 300)]
  public int mediumPartsY;
  
  public List<GameObject> hardParts;
  
  [Range(0, 300)]
  public int hardPartsX;
  [Range(0, 300)]
  public int hardPartsY;
  
  public float speed = 2f;
  
  public Direction direction = Direction.Left;
  
  /// <summary>
  /// Gap between parts along the scroll axis. When useObjectSize is set, GetAndSetDirection
  /// overwrites it with the current part's bounds.
  /// </summary>
  public float size = 1f;
  
  /// <summary>
  /// Sets both how far warm-up fills ahead and the distance passed to each part's
  /// DestroyOverDistance.
  /// </summary>
  public float maxDistance = 20f;

  public enum GenType
  {
    Repeat, InOrder, RandomGenorator
  }
  
  public GenType genType;
  
  public bool overrideSpeed;
  
  public bool useObjectSize;
      
  public bool warmUp;
  
  private Vector3 vectorDirection;
  
  private GameObject prevSpawnedObject;
  
  /// <summary>
  /// Always set to the spawner's own position, not the part's, so the gap is measured from the
  /// spawner.
  /// </summary>
  private Vector3 prevSpawnedObjectPosition;

  // Use this for initialization
  void Start () 
  {
    
  }
  
  void FixedUpdate () 
  {
    if (spawnObject != null)
    {
      // Checked every physics step, so a null spawnObject stops all spawning.
      SpawnObject();
    }
  }
  
  void WarmUp(GameObject follow)
  {
    GetAndSetDirection(spawnObject);
    
    // Example: maxDistance 20 and size 1 give 20, so the loop places parts at offsets 1 to 19
    // along the scroll direction.
    float warmUpAmount = maxDistance / size;
    
    switch(genType)
    {
      case GenType.Repeat:
        for (int i = 1; i < warmUpAmount; i++)
        {
          GameObject instantiatedObject = Instantiate(spawnObject, follow.transform.position + (i * vectorDirection * size), follow.transform.rotation) as GameObject;
          
          AddScrollComponentsAndSetup(instantiatedObject);
        }
        break;
        
      case GenType.InOrder:
        for (int i = 1; i < warmUpAmount; i++)
        {
          // The InOrder warm-up steps backwards through the joined list, and the random warm-up
          // draws a new part for each slot, so both leave spawnObject changed for the normal
          // spawns that follow.
          spawnObject = GetPrevSpawnedObject();
          
          GameObject instantiatedObject = Instantiate(spawnObject, follow.transform.position + (i * vectorDirection * size), follow.transform.rotation) as GameObject;
          
          AddScrollComponentsAndSetup(instantiatedObject);
        }
        break;
        
      case GenType.RandomGenorator:
        for (int i = 1; i < warmUpAmount; i++)
        {
          spawnObject = GenerateRandomSpawnedObject();
          
          GameObject instantiatedObject = Instantiate(spawnObject, follow.transform.position + (i * vectorDirection * size), follow.transform.rotation) as GameObject;
          
          AddScrollComponentsAndSetup(instantiatedObject);
        }
        break;
    }
  }
  
  void SpawnObject()
  {
    // Called before the gap check so a changed direction or a part of a different size applies
    // right away.
    GetAndSetDirection(spawnObject);
    
    if (prevSpawnedObject == null)
    {
      // The first part sits at the spawner; WarmUp then fills the space ahead of it before it gets
      // its own scroll components.
      prevSpawnedObject = Instantiate(spawnObject, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
      
      if(warmUp)
      {
        WarmUp(prevSpawnedObject);
      }
      
      AddScrollComponentsAndSetup(prevSpawnedObject);
      
      prevSpawnedObjectPosition = gameObject.transform.position;
    }
    else
    {
      // The gap test is per axis. Example: size 1, moving left, with the part at x = -1.05 and the
      // spawner at 0. The gap is 1.05, which is more than 1, so the next part goes at -1.05 - (-1
      // × 1) = -0.05, next to it on the spawner side.
      if (
          (Mathf.Abs(prevSpawnedObjectPosition.x - prevSpawnedObject.transform.position.x) > size ||
          Mathf.Abs(prevSpawnedObjectPosition.y - prevSpawnedObject.transform.position.y) > size ||
          Mathf.Abs(prevSpawnedObjectPosition.z - prevSpawnedObject.transform.position.z) > size)
         )
      {
        switch(genType)
        {
          case GenType.Repeat:
            break;
          case GenType.InOrder:
            spawnObject = GetNextSpawnedObject();
            break;
          case GenType.RandomGenorator:
            // The current part must have a Gate. An empty nextGateName means a random pick;
            // otherwise FindSpawnedObject looks up the named part and keeps the current one if no
            // name matches.
            if(spawnObject.GetComponent<Gate>().nextGateName == string.Empty)
            {
              spawnObject = GenerateRandomSpawnedObject();
            }
            else
            {
              spawnObject = FindSpawnedObject(spawnObject.GetComponent<Gate>().nextGateName);
            }
            break;
        }
        
        if(prevSpawnedObject.name == spawnObject.name)
        {
          // If the chosen prefab has the same name as the previous instance, the fourth entry of
          // easyParts is placed instead, so easyParts must hold at least four entries here.
          prevSpawnedObject = Instantiate(easyParts[3], prevSpawnedObject.transform.position - vectorDirection * size, prevSpawnedObject.transform.rotation) as GameObject;
        }
        else
        {
          prevSpawnedObject = Instantiate(spawnObject, prevSpawnedObject.transform.position - vectorDirection * size, prevSpawnedObject.transform.rotation) as GameObject;
        }
        
        
        AddScrollComponentsAndSetup(prevSpawnedObject);
        
        // Resetting to the spawner position measures the next gap from the spawner again.
        prevSpawnedObjectPosition = gameObject.transform.position;
      } 
    }
  }
  
  void GetAndSetDirection(GameObject part)
  {
    switch(direction)
    {
      case Direction.Up:
        vectorDirection = Vector3.up;
        // With useObjectSize, size is taken from the part's bounds along the axis it scrolls on: y
        // for up and down, z for forward and back, x for left and right.
        if(useObjectSize)
        {
          size = GetBoundsOfGameObject(part).size.y;
        }
        break;
      case Direction.Down:
        vectorDirection = Vector3.down;
        if(useObjectSize)
        {
          size = GetBoundsOfGameObject(part).size.y;
        }
        break;
      case Direction.Forward:
        vectorDirection = Vector3.forward;
        if(useObjectSize)
        {
          size = GetBoundsOfGameObject(part).size.z;
        }
        break;
      case Direction.Back:
        vectorDirection = Vector3.back;
        if(useObjectSize)
        {
          size = GetBoundsOfGameObject(part).size.z;
        }
        break;
      case Direction.Left:
        vectorDirection = Vector3.left;
        if(useObjectSize)
        {
          size = GetBoundsOfGameObject(part).size.x;
        }
        break;
      case Direction.Right:
        vectorDirection = Vector3.right;
        if(useObjectSize)
        {
          size = GetBoundsOfGameObject(part).size.x;
        }
        break;
    }
  }
  
  Bounds GetBoundsOfGameObject(GameObject part)
  {
    Vector3 centroid = Vector3.zero;
    int renderers = 0;

    // Only direct children that have a Renderer are used. The root and deeper descendants are not
    // counted.
    foreach (Transform child in part.transform)
    {
      if (child.gameObject.GetComponent<Renderer>() != null)
      {
        centroid += child.gameObject.renderer.bounds.center;
        renderers++;
      }
    }
  
    if (renderers > 0)
    {
      centroid /= renderers;
    }
  
    // The bounds start as a zero-size box at the averaged centre and grow to enclose each child's
    // renderer bounds. With no such children, the result is a zero-size box at the origin.
    Bounds bounds = new Bounds(centroid, Vector3.zero);
  
    foreach (Transform child in part.transform)
    {
      if (child.gameObject.GetComponent<Renderer>() != null)
      {
        bounds.Encapsulate(child.gameObject.renderer.bounds);
      }
    }
    
    return bounds;
  }
  
  void AddScrollComponentsAndSetup(GameObject part)
  {
    // Components are added only once, so a part that already has a ScrollLevel keeps its earlier
    // speed, direction and distance settings.
    if (part.GetComponent<ScrollLevel>() == null)
    {
      ScrollLevel scrollLevel = part.AddComponent<ScrollLevel>();
      scrollLevel.speed = speed;
      scrollLevel.direction = vectorDirection;
      scrollLevel.overrideSpeed = overrideSpeed;
      
      DestroyOverDistance destroyOverDistance = part.AddComponent<DestroyOverDistance>();
      destroyOverDistance.distance = maxDistance;
      // Distance is measured from the spawner, not from where the part was placed.
      destroyOverDistance.startLocation = transform.position;
    }
  }
  
  public GameObject FindSpawnedObject(string gameObjectName)
  {
    List<GameObject> objectsSpawned = new List<GameObject>();
    
    objectsSpawned.AddRange(easyParts);
    objectsSpawned.AddRange(mediumParts);
    objectsSpawned.AddRange(hardParts);
    
    foreach (GameObject part in objectsSpawned)
    {
      if (part.name == gameObjectName)
      {
        return part;
      }
    }
    
    // Returns the current spawnObject when no part in the three lists has that name.
    return spawnObject;
  }
  
  public GameObject GetNextSpawnedObject()
  {
    List<GameObject> objectsSpawned = new List<GameObject>();
    
    objectsSpawned.AddRange(easyParts);
    objectsSpawned.AddRange(mediumParts);
    objectsSpawned.AddRange(hardParts);
    
    int index = 0;
    
    // The index is the position of spawnObject in the joined list. If spawnObject is not in the
    // list, the index ends up equal to the list's count.
    foreach (GameObject part in objectsSpawned)
    {
      if (part == spawnObject)
      {
        break;
      }
      index++;
    }
    
    index++;
    
    // Past the end wraps to the first part. This also covers a spawnObject that is not in the
    // list.
    if (index >= objectsSpawned.Count)
    {
      return objectsSpawned[0];
    }
    else if (index < objectsSpawned.Count)
    {
      return objectsSpawned[index];
    }
    else
    {
      return spawnObject;
    }
  }
  
  public GameObject GetPrevSpawnedObject()
  {
    List<GameObject> objectsSpawned = new List<GameObject>();
    
    objectsSpawned.AddRange(easyParts);
    objectsSpawned.AddRange(mediumParts);
    objectsSpawned.AddRange(hardParts);
    
    int index = 0;
    
    foreach (GameObject part in objectsSpawned)
    {
      if (part == spawnObject)
      {
        break;
      }
      index++;
    }
    
    index--;
    
    // Stepping back from the first entry, or from a spawnObject that is not in the list, gives the
    // last part.
    if (index < 0)
    {
      return objectsSpawned[objectsSpawned.Count - 1];
    }
    else if (index >= 0)
    {
      return objectsSpawned[index];
    }
    else
    {
      return spawnObject;
    }
  }
  
  GameObject GenerateRandomSpawnedObject()
  {
    // The integer Range excludes its maximum, so prob runs from 0 to 299. The tiers are tested in
    // order, easy first. Example: easy X 0 and Y 300 pick easy for 1 to 299, and only 0 falls
    // through to the medium band.
    int prob = UnityEngine.Random.Range(0, 300);
    
    if (prob > easyPartsX && prob < easyPartsY && easyParts.Count > 0)
    {
      // Every part needs a Gate. Excluded parts and parts named like the current one are skipped;
      // when that leaves none, the current part is kept.
      List<GameObject> possibleObjectsEasy = new List<GameObject>(easyParts.Where(p => (!p.gameObject.GetComponent<Gate>().excludeGate && p.gameObject.name != spawnObject.name)));
      possibleObjectsEasy = RandomizeGameObjectList(possibleObjectsEasy);
      int randomEasyObject = UnityEngine.Random.Range(0, possibleObjectsEasy.Count);
      // If the selected tier has no eligible part, the else-if chain skips the other tiers and the
      // current spawnObject is returned.
      if (possibleObjectsEasy.Count > 0)
      {
        return possibleObjectsEasy[randomEasyObject];
      }
    }
    else if (prob > mediumPartsX && prob < mediumPartsY && mediumParts.Count > 0)
    {
      List<GameObject> possibleObjectsMedium =  new List<GameObject>(mediumParts.Where(p => (!p.gameObject.GetComponent<Gate>().excludeGate && p.gameObject.name != spawnObject.name)));
      possibleObjectsMedium = RandomizeGameObjectList(possibleObjectsMedium);
      int randomMediumObject = UnityEngine.Random.Range(0, possibleObjectsMedium.Count);
      if (possibleObjectsMedium.Count > 0)
      {
        return possibleObjectsMedium[randomMediumObject];
      }
    }
    else if (prob > hardPartsX && prob < hardPartsY && hardParts.Count > 0)
    {
      List<GameObject> possibleObjectsHard = new List<GameObject>(hardParts.Where(p => (!p.gameObject.GetComponent<Gate>().excludeGate && p.gameObject.name != spawnObject.name)));
      possibleObjectsHard = RandomizeGameObjectList(possibleObjectsHard);
      int randomHardObject = UnityEngine.Random.Range(0, possibleObjectsHard.Count);
      if (possibleObjectsHard.Count > 0)
      {
        return possibleObjectsHard[randomHardObject];
      }
    }
    return spawnObject;
  }
  
  
  List<GameObject> RandomizeGameObjectList(List<GameObject> gameObjectList)
  {
    // A Fisher–Yates shuffle that changes the given list in place. Each slot swaps with a random
    // slot at or after it.
    for(int i = 0; i < gameObjectList.Count; i++)
    {
      GameObject temp = gameObjectList[i];
      int randomIndex = UnityEngine.Random.Range(i, gameObjectList.Count);
      gameObjectList[i] = gameObjectList[randomIndex];
      gameObjectList[randomIndex] = temp;
    }
    
    return gameObjectList;
  }
}
