using UnityEngine;

public class GameOverEnable : MonoBehaviour {

	public ProgramLogic programLogic;

	public GameObject text;
	public GameObject button;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The new-record text and button appear only when SaveData has set a new best.
		text.SetActive (programLogic.playerDistanceNew);
		button.SetActive (programLogic.playerDistanceNew);
	}
}
