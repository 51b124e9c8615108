using UnityEngine;

public class ScrollLevel : MonoBehaviour {

    public bool overrideSpeed;

    public float speed = 1;

    bool stop = false;
    public Vector3 direction = Vector3.left;

    // Use this for initialization
    void Start () {
        
    }
	
	// Update is called once per frame
	void Update () {

        // Moves in local space by speed units per second; speed 0 holds the object still.
        transform.Translate(direction * speed * Time.deltaTime);

    }
}
