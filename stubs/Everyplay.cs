// Stand-in for the Everyplay recording and sharing service: nothing is captured or uploaded. It
// keeps whether a recording runs and whether a last one exists, and says with Debug.Log what it
// would open.
using UnityEngine;

public static class Everyplay
{
	static bool isRecording;
	static bool hasLastRecording;

	public static void StartRecording()
	{
		isRecording = true;
		Debug.Log("Everyplay: recording started");
	}

	public static void StopRecording()
	{
		if (!isRecording) return;
		isRecording = false;
		hasLastRecording = true;
		Debug.Log("Everyplay: recording stopped");
	}

	public static void Show()
	{
		Debug.Log("Everyplay: video browser opened");
	}

	public static void ShowSharingModal()
	{
		Debug.Log("Everyplay: sharing opened");
	}

	public static void PlayLastRecording()
	{
		Debug.Log(hasLastRecording ? "Everyplay: playing the last recording" : "Everyplay: no recording to play");
	}
}
