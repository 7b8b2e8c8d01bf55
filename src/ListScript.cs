/*
 * Draws the high-score screen on every GUI pass. It fetches all scores from DBase, lays out rank,
 * name and score rows 30 pixels apart from y = 200, and puts a Back button under the last row that
 * loads scene 0.
 */
using UnityEngine;

public class ListScript : MonoBehaviour {
	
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
		GUI.Label(new Rect(100, 70, 950, 100), "Legends");
		
		GUI.skin = this.content;
		DBase db = new DBase();
		
		UnityScript.Lang.Array scores = db.getScores();
		
		int startY = 200;
		int i = 1;
        foreach(Highscore h in scores) {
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
