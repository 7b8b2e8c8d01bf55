/*
 * Draws the main menu, where the Play Game, Load Game, View Top Champs and Your Results buttons
 * each load a scene by index.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {
	
	public GUISkin header;
	public GUISkin content;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI(){
		
		GUI.skin = this.header;
		GUI.Label(new Rect(100, 70, 350, 100), "Baskit");
		
		GUI.skin = this.content;
		
		if (GUI.Button (new Rect (120,160,280,40), "Play Game")) {
			
			// A new game starts at level 1 with a zero total. The save-only keys are removed so
			// GameScript falls back to five lives, zero level score and the level's full duration.
			PlayerPrefs.SetInt("Level", 1);
			PlayerPrefs.SetInt("PlayerScore", 0);
			
			PlayerPrefs.DeleteKey("PlayerLife");
			PlayerPrefs.DeleteKey("PlayerGameScore");
			PlayerPrefs.DeleteKey("GameTime");
			
			Application.LoadLevel (1);
		}
		
		
		if (GUI.Button (new Rect (120,210,280,40), "Load Game")) {

			Application.LoadLevel (7);
		}
		
		if (GUI.Button (new Rect (120,260,280,40), "View Top Champs")) {

			Application.LoadLevel (5);
		}
		
		if (GUI.Button (new Rect (120,310,280,40), "Your Results")) {

			Application.LoadLevel (6);
		}
		
	}
}
