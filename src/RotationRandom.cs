using UnityEngine;


public class RotationRandom : MonoBehaviour
{
	
	public float minSpeed;
	public float maxSpeed;
	public Vector3 eulerAngle = Vector3.right;
	private float speed;

	// Use this for initialization
	void Start ()
	{
		// A coin flip picks the direction; the magnitude stays within minSpeed..maxSpeed.
		if (Random.Range(0f, 1f) > 0.5f)
		{
			speed = -Random.Range(minSpeed, maxSpeed);
		}
		else
		{
			speed = Random.Range(minSpeed, maxSpeed);
		}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Scaled by deltaTime, so speed is degrees per second.
		transform.Rotate(eulerAngle * speed * Time.deltaTime);
	}
}
