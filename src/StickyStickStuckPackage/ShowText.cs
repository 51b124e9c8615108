using UnityEngine;

namespace StickyStickStuckPackage{
	public class ShowText : MonoBehaviour {
		public string[] text;
		
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		void OnGUI(){
			float i = 0;
			foreach(string s in text){
				// Each entry gets its own line, 20 pixels apart, so the third entry sits at y =
				// 45.
				GUI.Label(new Rect(5, i * 20 + 5, 1000, 22), s);
			
				i++;
			}
		}
	}
}
