/*
 * Sets the help label's text once in Awake, replacing whatever the label held.
 */
using UnityEngine;

public class PlatformHelpText : MonoBehaviour {

    public UnityEngine.UI.Text uiLable;
    
    // Use this for initialization
	void Awake () {
        uiLable.text = "Touch Screen To Rise. Dodge Obstacles. Collect Bubbles To Avoid Shrinking!";
	}
}
