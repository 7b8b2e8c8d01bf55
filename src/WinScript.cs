/*
 * Shows the win screen. While the stored Level, already advanced by GameScript, is at most 4, it
 * offers Next Level, which clears the per-round keys so that level starts fresh, and Exit. Past
 * that, only a button to scene 4 is shown.
 */
using UnityEngine;

public class WinScript : MonoBehaviour {
	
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
		GUI.Label(new Rect(100, 70, 350, 100), "#Epic");
		
		GUI.skin = this.content;
		
		if(PlayerPrefs.GetInt("Level")<=4){
			if (GUI.Button (new Rect (120,160,280,40), "Next Level")) {
				PlayerPrefs.DeleteKey("PlayerGameScore");
				PlayerPrefs.DeleteKey("GameTime");
				PlayerPrefs.DeleteKey("PlayerLife");
				PlayerPrefs.DeleteKey("GameTime");
				Application.LoadLevel (1);
			}
			
			if (GUI.Button (new Rect (120,210,280,40), "Exit")) {

				Application.LoadLevel (4);
			}
		
		}else{
			if (GUI.Button (new Rect (120,160,280,40), "Main Menu")) {

				Application.LoadLevel (4);
			}
		}
		
	}
	
	
}
