/*
 * Runs one timed round of play. Start restores lives, score, level and remaining time from
 * PlayerPrefs and a DBase level record, spawns the life markers and a ball, then runs a one-second
 * countdown. State sits in static fields so the static scoring, life, ball and comment methods
 * work without an instance, which needs Start to have set the prefabs and the level first. When
 * time runs out, reaching the level target loads scene 2; otherwise scene 3 loads.
 */
using UnityEngine;
using System;
using System.Collections;

public class GameScript : MonoBehaviour {
	
	public GUISkin skin;
	public GUISkin cSkin;
	
	public Rigidbody ball;
	static Rigidbody ballStatic;
	
	public Rigidbody life;
	static Rigidbody lifeStatic;
	
	public Texture texture1;
	public Texture texture2;
	public Texture texture3;
	public Texture texture4;
	
	public static float wldTop, wldBot, wldLef, wldRig;
	private static Level level;
	private static int gameScore, score;
	private static int timeLeft;
	
	private static String comment;
	
	private static int password;
	

	IEnumerator Start () {
		
		// Save world boundaries
		setBoundaries();
		// Zero means no save has been made this round, and OnGUI only shows the password when it
		// is nonzero.
		password = 0;
		
		//Set comment
		pushComment("Here we go!");

		// Draw Lifes
		float xAxis = -1f;
		lifeStatic = life;
		
		// There are five lives by default, or the count in PlayerLife. Markers sit 0.5 apart from
		// x = -1, so five lives fill -1, -0.5, 0, 0.5 and 1, the same slots that addLife computes.
		int lifeNo = 5;
		if(PlayerPrefs.HasKey("PlayerLife")){
			lifeNo = PlayerPrefs.GetInt("PlayerLife");
		}
		for(int i=0; i<lifeNo; xAxis += 0.5f, i++){
			Instantiate(lifeStatic, new Vector3(xAxis, -1.3f, 2.8f), Quaternion.identity);
		}
		
		
		// Draw starting ball
		ballStatic = ball;
		generateBall();
		
		
		// Get Player Score
		score = PlayerPrefs.GetInt("PlayerScore");
		// PlayerScore holds a total that includes the saved level's points, so they are taken back
		// out. A save with total 30 and level score 6 gives score 24 and gameScore 6, and the
		// bottom-right label shows 30 again.
		if(PlayerPrefs.HasKey("PlayerGameScore")){
			gameScore = PlayerPrefs.GetInt("PlayerGameScore");
			score-=PlayerPrefs.GetInt("PlayerGameScore");
		}else{
			gameScore = 0;
		}
		
		
		// Set Background
		
		GameObject background = GameObject.FindGameObjectWithTag("background");
		((GUITexture)background.GetComponent(typeof(GUITexture))).texture = this.texture1; 

		
		// Get level
		DBase db = new DBase();
		level = db.getLevelById(PlayerPrefs.GetInt("Level"));
		if(PlayerPrefs.HasKey("GameTime")){
			timeLeft = PlayerPrefs.GetInt("GameTime");
		}else{
			timeLeft = level.getDuration();
		}
		// Start countdown
		yield return StartCoroutine(countdown());
	}
	
	
	void Update () {
		save();
	}
	
	public static void save(){
		if(Input.GetKeyDown(KeyCode.K) && Input.GetKey(KeyCode.LeftControl)){
			DBase db = new DBase();
			Debug.Log(score);
			Debug.Log(gameScore);
			// The total stored is earlier levels plus this level's points, which LoadScript later
			// writes back to PlayerScore.
			password = db.addSave(getLife(), timeLeft, gameScore, score+gameScore, PlayerPrefs.GetInt("Level"));
		}
	}
	
	private void setBoundaries(){
		
		wldLef = Camera.mainCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).x;
		wldRig = Camera.mainCamera.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
		// Screen y 0 is the bottom edge, so top is read at Screen.height.
		wldTop = Camera.mainCamera.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y;
		wldBot = Camera.mainCamera.ScreenToWorldPoint(new Vector3(0, 0, 0)).y;
	}
	
	void OnGUI(){
		
		// The font size is reset to 20 every frame because the end of this method leaves cSkin's
		// label at 100.
		GUI.skin = this.cSkin;
		
		// Level
		GUI.skin.label.fontSize = 20;
		GUI.Label(new Rect(0, 0, 100, 100), "Level "+level.getLevelID());
		
		GUI.skin = this.skin;
		
		// Time
		GUI.color = Color.yellow;
		GUI.Label(new Rect(Screen.width/2-50, 0, 100, 100),""+timeLeft);
		
		// Save Password
		if(password != 0){
			GUI.Label(new Rect(Screen.width/2-50, 20, 100, 100),"Game Saved! Password: "+password);
		}
		
		
		GUI.skin = this.cSkin;
		GUI.color = Color.white;
		
		// Points
		GUI.Label(new Rect(Screen.width-50, 0, 100, 100), ""+gameScore+"/"+level.getScore());
		
		// Comments
		GUI.Label(new Rect(0, Screen.height-50, 100, 100), ""+comment);
		
		GUI.Label(new Rect(Screen.width-50, Screen.height-50, 100, 100), ""+(score+gameScore));

		GUI.skin.label.fontSize = 100;
		
		
	}
	
	public static void addScore(){
		gameScore+=2;
		generateBall();
		pushComment("Gooooooooaal!!");
		// Goals add 2, so an odd target is never hit exactly. With target 10, the champion line
		// shows at 10 and "Still Going" from 12, since 11 > 10; each push replaces the last
		// comment.
		if(gameScore==level.getScore()){
			pushComment("#CHAMPION!");
		}
		if(gameScore-1>level.getScore()){
			pushComment("He's Still Going!!");
		}
	}
	
	IEnumerator countdown(){
		while(timeLeft>0){
			// The decrement comes before the wait, so a 60-second level shows 59 at once and ends
			// after 60 one-second waits.
			timeLeft--;
			if(timeLeft==20){
				pushComment("Time is almost up!");
			}
			yield return new WaitForSeconds(1);
		}
		
		if(timeLeft<=0 ){
			
			if(gameScore>=level.getScore()){
				
				score +=gameScore;
				PlayerPrefs.SetInt("PlayerScore", score);
				PlayerPrefs.SetInt("PlayerGameScore", gameScore);
				PlayerPrefs.SetInt("Level", level.getLevelID()+1);
				Application.LoadLevel(2);
				
			}else{
				
				Application.LoadLevel(3);
				
			}
			
			
		}
		
		
		
	}
	
	public static void generateBall(){
		Instantiate(ballStatic, new Vector3(0, 0, 4), Quaternion.identity);
	}
	
	public static void pushComment(String com){
		comment = com;
	}
	
	static int getLife(){
		GameObject[] lives;
		lives = GameObject.FindGameObjectsWithTag("life");
		return lives.Length;
	}
	
	public static void addLife(){
		
		GameObject[] lives;
		lives = GameObject.FindGameObjectsWithTag("life");
		if(lives.Length<5){
			Instantiate(lifeStatic, new Vector3(lives.Length*0.5f-1f, -1.3f, 2.8f), Quaternion.identity);
		}
	}
	
	public static void subLife(){
		
		GameObject[] lives;
		lives = GameObject.FindGameObjectsWithTag("life");
		// The last marker is never destroyed: losing it loads scene 3 instead, and with no markers
		// nothing happens.
		if(lives.Length>1){
			Destroy(lives[lives.Length-1]);
		}else if(lives.Length==1){
			Application.LoadLevel(3);
		}
		
		
		
	}
	
	
}
