using UnityEngine;
using UnityEngine.UI;

public class BindScoreText : MonoBehaviour {

    public ProgramLogic programLogic;
    Text text;

	// Use this for initialization
	void Start () {

        text = GetComponent<Text>();

	}
	
	// Update is called once per frame
	void Update () {

        // Shows the best distance, updated when SaveData sets a new one.
        text.text = programLogic.playerDistanceRecord.ToString();
	}
}
