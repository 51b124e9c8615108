using UnityEngine;
using UnityEngine.UI;

public class BindPlayerScoreText : MonoBehaviour {

	public ProgramLogic programLogic;
	Text text;

	// Use this for initialization
	void Start () {
		
		text = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Shows whole seconds survived in the current run.
		text.text = programLogic.playerDistance.ToString ();
	}
}
