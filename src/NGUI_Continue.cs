/*
 * Restarts play by reloading the current scene, which resets all scene state.
 */
using UnityEngine;

public class NGUI_Continue : MonoBehaviour {

	public ProgramLogic programLogic;

	// Use this for initialization
	public void Continue () {

        Application.LoadLevel(Application.loadedLevelName);
	}
}
