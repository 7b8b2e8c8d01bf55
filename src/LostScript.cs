/*
 * Shows the losing screen. Try Again reloads scene 1 with PlayerPrefs left as they are, and Exit
 * loads scene 4.
 */
using UnityEngine;

public class LostScript : MonoBehaviour {
	
	public GUISkin header;
	public GUISkin content;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		
		GUI.skin = this.header;
		GUI.Label(new Rect(100, 70, 950, 100), "Bad Luck...");
		
		GUI.skin = this.content;
		
		if (GUI.Button (new Rect (120,160,280,40), "Try Again")) {

			Application.LoadLevel (1);
		}
		
		if (GUI.Button (new Rect (120,210,280,40), "Exit")) {

			Application.LoadLevel (4);
		}
	}
}
