using UnityEngine;

public class NGUI_Back : MonoBehaviour {

	public ProgramLogic programLogic;

	// Use this for initialization
	public void Back () {
		// Returns to the main menu; the next frame re-applies the menu panels and locks the
		// player.
		programLogic.gameState = ProgramLogic.GameState.MainMenu;
	}
}
