/*
 * While enabled, draws green debug lines from this object to every listed point, in edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class DrawLineGizmos : MonoBehaviour {

	public GameObject[] points;
	public bool enable = true;

	void Start () {
	}
	
	void Update () {
		if (enable) {
			foreach (GameObject point in points) {
				Debug.DrawLine (transform.position, point.transform.position, Color.green);
			}
		}
	}
}
