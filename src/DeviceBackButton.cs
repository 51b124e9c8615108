using UnityEngine;

public class DeviceBackButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// On Android, the Escape key is the back button, so back quits the app from any state.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
            Application.Quit();
		}
	}
}
