/*
 * Switches to MainMenu_Everyplay, the state in which ProgramLogic hides every panel.
 */
using UnityEngine;

public class NGUI_Everyplay : MonoBehaviour {

	public ProgramLogic programLogic;

	// Use this for initialization
	public void Everyplay () {
		programLogic.gameState = ProgramLogic.GameState.MainMenu_Everyplay;
	}
}
