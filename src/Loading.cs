/*
 * Loads the scene named Default whenever LoadGame runs.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
	private void LoadGame ()
	{
        Application.LoadLevel("Default");
    }
}
