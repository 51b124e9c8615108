/*
 * Starts a run, and the start time set here is where playerDistance counts from.
 */
using UnityEngine;

public class NGUI_Play : MonoBehaviour {

	public ProgramLogic programLogic;

	// Use this for initialization
	public void Play () {

        programLogic.gameState = ProgramLogic.GameState.Playing;
        programLogic.startPlayingTime = Time.time;
	}
}
