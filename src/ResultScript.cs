/*
 * Lists the scores stored for the nickname typed in the text field. Update queries DBase with the
 * current text each frame, and OnGUI draws the latest result as numbered rows with a Back button
 * to scene 0.
 */
using UnityEngine;

public class ResultScript : MonoBehaviour {

	private string username;
	
	public GUISkin header;
	public GUISkin content;
	
	private UnityScript.Lang.Array list;
	
	// Use this for initialization
	void Start () {
	
		// Initiate username
		username = "Search by nickname...";
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		DBase db = new DBase();
		
		list = db.getScoresByUsername(username);
		
		
	}
	
	
	void OnGUI(){
		
		GUI.skin = this.header;
		GUI.Label(new Rect(100, 70, 950, 100), "History");
		
		GUI.skin = this.content;
		
		// Username
		username = GUI.TextField(new Rect(100, 160, 280, 40), username, 75);
		
		
		int startY = 200;
		int i = 1;
        foreach(Highscore h in list) {
			GUI.Label(new Rect(100, startY, 50, 30), ""+i);
			GUI.Label(new Rect(150, startY, 200, 30), h.getName());
			GUI.Label(new Rect(250, startY, 200, 30), ""+h.getScore());
			startY+=30;
			i++;
		}

		if (GUI.Button (new Rect (100,startY,270,30), "Back")) {
				Application.LoadLevel (0);
		}
		
	}
}
