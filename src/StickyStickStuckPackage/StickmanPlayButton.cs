using UnityEngine;

namespace StickyStickStuckPackage{
	public class StickmanPlayButton : MonoBehaviour {
		private bool togglePlay;
		
		// Use this for initialization
		void Start () {
			togglePlay = false;
		}
		
		// Update is called once per frame
		void Update () {
			if(togglePlay){
				GameObject.Find("GUI Visualizer").GetComponent<StickyStickStuckVisualizer>().hSceneTimeScale = 1f;
			}
				
			// Once the visualizer's time scale is positive, whether set by this button or
			// elsewhere, this component removes itself.
			if(GameObject.Find("GUI Visualizer").GetComponent<StickyStickStuckVisualizer>().hSceneTimeScale > 0f){
				Destroy(this);
			}
		}
		
		void OnGUI(){
			// OnGUI runs for several events a frame, so only a click sets the flag.
			if(GUI.Button(new Rect(Screen.width/2 - 70, Screen.height/2 - 20, 140, 40), "PLAY")){
				togglePlay = true;
			}
		}
	}
}
