/*
 * Lets the player store their PlayerScore total under a name through DBase, then returns to scene
 * 0. A zero total sends the player straight back to scene 0 from Start.
 */
using UnityEngine;

public class SignScript : MonoBehaviour {

	public GUISkin header;
	public GUISkin content;
	public string username;
	
	public string error;
	
	// Use this for initialization
	void Start () {
	
		if(PlayerPrefs.GetInt("PlayerScore")==0){
			
			Application.LoadLevel(0);
		}
		
		// Initiate username
		username = "Enter your name";
		error = ""+PlayerPrefs.GetInt("PlayerScore")+" pts | ";
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnGUI(){
		
		GUI.skin = header;
		GUI.color = Color.black;
		GUI.Label(new Rect(100, 70, 950, 100), "History..");
		
		// The alignment change is made on the skin asset itself, so it is set back to UpperCenter
		// at the end of OnGUI to keep it from lasting.
		content.label.alignment = TextAnchor.MiddleLeft;
		
		GUI.skin = content;
		GUI.Label(new Rect(410, 130, 950, 100), ""+error);
		
		// Username
		username = GUI.TextField(new Rect(120, 160, 280, 40), username, 75);
		
		
		if (GUI.Button (new Rect (120,210,150,40), "Submit")) {
			// Only an empty name is rejected, so untouched prompt text is accepted as a name.
			if(username.Length != 0){
				DBase db = new DBase();
				db.addScore(username, PlayerPrefs.GetInt("PlayerScore"));
			
				Application.LoadLevel(0);
			}else{
				error = ""+PlayerPrefs.GetInt("PlayerScore")+" pts | Please enter a valid name";
			}
		}
			
		
		if (GUI.Button (new Rect (290,210,150,40), "Cancel")) {
					Application.LoadLevel(0);
				
		}
		
		content.label.alignment = TextAnchor.UpperCenter;
	}
	
	
}
