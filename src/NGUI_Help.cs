/*
 * Opens help; ProgramLogic then shows the help panel over the main menu.
 */
using UnityEngine;

public class NGUI_Help : MonoBehaviour {

	public ProgramLogic programLogic;

	// Use this for initialization
	public void Help () {
		programLogic.gameState = ProgramLogic.GameState.MainMenu_Help;
	}
}
