/*
 * Opens options; ProgramLogic then shows the options panel over the main menu.
 */
using UnityEngine;

public class NGUI_Options : MonoBehaviour {

	public ProgramLogic programLogic;

	// Use this for initialization
	public void Options () {
		programLogic.gameState = ProgramLogic.GameState.MainMenu_Options;
	}
}
