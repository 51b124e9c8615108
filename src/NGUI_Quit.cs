/*
 * Quits the application when its OnClick method runs.
 */
using UnityEngine;

public class NGUI_Quit : MonoBehaviour {

	private void OnClick(){
		Application.Quit();	
	}
}
