/*
 * Restores a saved game from a numeric password. The Load button looks up the save through DBase,
 * copies its level, total score, lives, level score and remaining time into the PlayerPrefs keys
 * that GameScript reads at start, then loads scene 1; an unknown password shows an error instead.
 */
using UnityEngine;

public class LoadScript : MonoBehaviour {

	public GUISkin header;
	public GUISkin content;
	private string error;
	private string password;
	
	
	void Start () {
	
		password = "Enter Password...";
		error = "";
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
		
		GUI.skin = this.header;
		GUI.Label(new Rect(100, 70, 950, 100), "Load Game");
		
		GUI.skin = this.content;
		
		// password
		password = GUI.TextField(new Rect(100, 160, 280, 40), password, 75);
		
		
		// error output
		GUI.Label(new Rect(320, 160, 280, 40), ""+error);
		
		if (GUI.Button (new Rect (100,210,270,30), "Load")) {

			DBase db = new DBase();
			try{
				Save sc = db.getSaveByPassword(int.Parse(password));
				if(sc!=null){
					
					// Set everything from save
					
					PlayerPrefs.SetInt("Level", sc.getLevel());
					PlayerPrefs.SetInt("PlayerScore", sc.getTScore());
					PlayerPrefs.SetInt("PlayerLife", sc.getLife());
					PlayerPrefs.SetInt("PlayerGameScore", sc.getScore());
					PlayerPrefs.SetInt("GameTime", sc.getTime());
					
					// Start game
					Application.LoadLevel(1);
				}else{
					error = "Invalid Code";
				}
			}catch(System.Exception){
				error = "Invalid Format";
			}
		}
		
		if (GUI.Button (new Rect (100,260,270,30), "Back")) {

			Application.LoadLevel (0);
		}
	}
}
