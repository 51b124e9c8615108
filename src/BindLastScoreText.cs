using UnityEngine;
using UnityEngine.UI;

public class BindLastScoreText : MonoBehaviour {

	public ProgramLogic programLogic;
	Text text;

	// Use this for initialization
	void Start () {

		text = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {

		// Shows the best distance from before this run, read at load.
		text.text = programLogic.lastplayerDistanceRecord.ToString ();
	}
}
