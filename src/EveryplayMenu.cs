/*
 * Button handlers that pass straight to the static Everyplay calls: show videos, open sharing, or
 * play the last recording.
 */
using UnityEngine;

public class EveryplayMenu : MonoBehaviour {

	void Awake () {
	}

	void Start () {			
	}
	
	void Update () {
	}

	public void EveryplayVideos_Event() {
		Everyplay.Show();
	}

	public void EveryplayShare_Event() {
		Everyplay.ShowSharingModal();
	}

	public void EveryplayEdit_Event() {
		Everyplay.PlayLastRecording();
	}
}
