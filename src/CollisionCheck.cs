/*
 * Sets hit when a collider's tag matches tags, or on any collision when everything is true.
 */
using System.Linq;
using UnityEngine;

public class CollisionCheck : MonoBehaviour {
	public string[] tags;
	public bool everything;
	public bool hit;

	void OnCollisionEnter(Collision collision)
	{
		if (everything == false) {
			if (tags.Any(x => x.ToString() == collision.gameObject.tag)) {
				hit = true;
			}
		} else {
			hit = true;
		}
	}
}
