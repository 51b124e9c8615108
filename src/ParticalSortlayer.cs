/*
 * In Awake, moves this object's particle renderer to the given sorting layer and order, which
 * default to Default and 0.
 */
using UnityEngine;

public class ParticalSortlayer : MonoBehaviour {

    public int sortingOrder = 0;
    public string layerName = "Default";

	// Use this for initialization
	void Awake () {
        particleSystem.renderer.sortingLayerName = layerName;
        particleSystem.renderer.sortingOrder = sortingOrder;
	}
}
