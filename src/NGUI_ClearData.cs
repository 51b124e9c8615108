/*
 * Deletes the stored record by running LoadAndSaveData with CleanUpRecordData briefly set, then
 * zeroes the record in memory.
 */
using UnityEngine;

public class NGUI_ClearData : MonoBehaviour {

    public ProgramLogic programLogic;

	// Use this for initialization
	public void ClearData () {

        programLogic.CleanUpRecordData = true;
        programLogic.LoadAndSaveData();
        programLogic.CleanUpRecordData = false;
        programLogic.playerDistanceRecord = 0;
	}
}
