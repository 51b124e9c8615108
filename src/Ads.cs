using UnityEngine;
using UnityEngine.Advertisements;

public class Ads : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		// Ads are initialized only on supported platforms; ShowAd does not check this.
		if (Advertisement.isSupported) { // Check if the device supports the ads
			Advertisement.allowPrecache = true;
			Advertisement.Initialize("YOUR_GAME_ID", false); // Initialize with your Game ID
		} else {				
			Debug.Log("Platform not supported");
		}
	}
	
	public void ShowAd(){	
		var options = new ShowOptions();
		options.pause = true;
		options.resultCallback = result => {
			Debug.Log(result.ToString());
		};
		// A null placement shows the default zone; pause stops the game while the ad plays.
		Advertisement.Show(null, options);
	}
}
