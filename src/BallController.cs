/*
 * A Unity component that moves a ball up and down until Space is pressed, then lets the player
 * drag it with the left mouse button to throw it, and reacts to what it hits. Start reads the
 * level number from PlayerPrefs, loads that level's speed through DBase, flips the "powerup"
 * object's colour, and for levels 2 to 4 swaps the material on every object tagged "basketball".
 * Each frame, Update handles the mouse, then the Space key, then the oscillation, in that order.
 * The move, clicked and released flags form a sequence: oscillation stops, a press over the ball
 * arms a throw, and the release fires it once with gravity on. Collisions with tagged objects call
 * GameScript to change score, lives and on-screen messages.
 */
using UnityEngine;
using System;

[System.Serializable]
public class BallController : MonoBehaviour
{
	
	public Material tennis;
	
	public Material beach;
	
	public Material softball;
	
	/// <summary>
	/// True between a left-button press inside the ball's hit square and the button's release; a
	/// right click clears it and cancels the throw.
	/// </summary>
	private System.Boolean clicked;
	
	/// <summary>
	/// World-space mouse positions at press and at release; their difference sets the throw force.
	/// </summary>
	private Vector3 mClickPos;
	
	private Vector3 mReleaPos;
	
	/// <summary>
	/// Set by the first throw and never cleared here, so each ball object can be thrown only once.
	/// </summary>
	private System.Boolean released;
	
	public AudioClip basketSound;
	
	/// <summary>
	/// True while the ball oscillates; getClick ignores presses until stopMovement clears it.
	/// </summary>
	private System.Boolean move;
	
	private System.Boolean moveDirection;
	
	/// <summary>
	/// Vertical oscillation speed in world units per second, taken from the current level's row.
	/// </summary>
	private System.Int32 speed;
	
	public virtual void Start()
	{
		this.move = true;
		this.moveDirection = true;
		DBase database = new DBase();
		Level level = database.getLevelById(PlayerPrefs.GetInt("Level"));
		this.speed = level.getSpeed();
		// Flips the colour each time a ball starts: red becomes blue, and any other colour becomes
		// red.
		if (GameObject.FindGameObjectWithTag("powerup").renderer.material.color == Color.red)
		{
			GameObject.FindGameObjectWithTag("powerup").renderer.material.color = Color.blue;
		}
		else
		{
			GameObject.FindGameObjectWithTag("powerup").renderer.material.color = Color.red;
		}
		GameObject[] balls = GameObject.FindGameObjectsWithTag("basketball");
		// Level 1 keeps the scene's own materials, and so does any level number outside 2 to 4.
		if (PlayerPrefs.GetInt("Level") == 1)
		{
			return;
		}
		if (PlayerPrefs.GetInt("Level") == 2)
		{
			for (System.Int32 i = 0; i < balls.Length; i++)
			{
				balls[i].renderer.material = this.tennis;
			}
		}
		else
		{
			if (PlayerPrefs.GetInt("Level") == 3)
			{
				for (System.Int32 i = 0; i < balls.Length; i++)
				{
					balls[i].renderer.material = this.beach;
				}
			}
			else
			{
				if (PlayerPrefs.GetInt("Level") == 4)
				{
					for (System.Int32 i = 0; i < balls.Length; i++)
					{
						balls[i].renderer.material = this.softball;
					}
				}
			}
		}
	}
	
	public virtual void Update()
	{
		this.getClick();
		this.stopMovement();
		this.verticalMovement();
	}
	
	private void getClick()
	{
		// The hit test is a square of 1 world unit centred on the ball, with open edges.
		if (Input.GetMouseButtonDown(0) && !this.released && !this.move)
		{
			Single left = base.transform.position.x - 0.5f;
			Single right = base.transform.position.x + 0.5f;
			Single bottom = base.transform.position.y - 0.5f;
			Single top = base.transform.position.y + 0.5f;
			Vector3 mousePosition = this.getMousePosition();
			if (mousePosition.x > left && mousePosition.x < right && mousePosition.y > bottom && mousePosition.y < top)
			{
				this.clicked = true;
				this.mClickPos = mousePosition;
			}
			// Tints the first "basketball"-tagged object green on every accepted press, even one
			// that misses the ball.
			GameObject.FindGameObjectWithTag("basketball").renderer.material.color = Color.green;
		}
		if (Input.GetMouseButtonDown(1))
		{
			this.clicked = false;
		}
		if (Input.GetMouseButtonUp(0) && this.clicked)
		{
			this.released = true;
			this.clicked = false;
			((Rigidbody) base.transform.gameObject.GetComponent(typeof(Rigidbody))).useGravity = true;
			this.mReleaPos = this.getMousePosition();
			((Rigidbody) base.transform.gameObject.GetComponent(typeof(Rigidbody))).AddRelativeForce(Vector3.up * this.getPower(this.mClickPos, this.mReleaPos, false) * 400);
			((Rigidbody) base.transform.gameObject.GetComponent(typeof(Rigidbody))).AddRelativeForce(Vector3.right * this.getPower(this.mClickPos, this.mReleaPos, true) * 400);
			GameObject.FindGameObjectWithTag("basketball").renderer.material.color = Color.white;
		}
	}
	
	private Vector3 getMousePosition()
	{
		Vector3 point = Input.mousePosition;
		// ScreenToWorldPoint uses z as the distance from the camera, so the returned point lies 4
		// units in front of the main camera.
		point.z = 4;
		return Camera.mainCamera.ScreenToWorldPoint(point);
	}
	
	private Single getPower(Vector3 mousePosA, Vector3 mousePosB, System.Boolean xAxis)
	{
		// Subtracts the release from the press on the chosen axis, so pulling back from the ball
		// gives a positive power.
		return (!xAxis) ? mousePosA.y - mousePosB.y : mousePosA.x - mousePosB.x;
	}
	
	public virtual void OnCollisionEnter(Collision obj)
	{
		// A goal removes the ball and adds score and a life; unlike a miss, it does not spawn a
		// new ball here.
		if (obj.gameObject.tag == "goal")
		{
			UnityEngine.Object.Destroy(base.transform.gameObject);
			GameScript.addScore();
			GameScript.addLife();
			GameObject.FindGameObjectWithTag("hoopNet").renderer.material.color = Color.gray;
		}
		// A miss on the floor or a wall removes the ball, spawns a replacement and takes a life.
		if (obj.gameObject.tag == "floor" || obj.gameObject.tag == "wall")
		{
			UnityEngine.Object.Destroy(base.transform.gameObject);
			GameScript.generateBall();
			GameScript.pushComment("Ohh.. Try again.");
			GameScript.subLife();
			GameObject.FindGameObjectWithTag("hoopNet").renderer.material.color = Color.gray;
		}
		// Touching the rim only changes colours and the message; the ball stays in play.
		if (obj.gameObject.tag == "hoop")
		{
			GameScript.pushComment("CLOOOOOSE!!!");
			GameObject.FindGameObjectWithTag("hoopNet").renderer.material.color = Color.red;
			GameObject.FindGameObjectWithTag("basketball").renderer.material.color = Color.red;
		}
		if (obj.gameObject.tag == "baskitPlate")
		{
			GameScript.pushComment("On the plate!!");
		}
		// The sound plays on every collision, including one with an untagged object.
		this.audio.PlayOneShot(this.basketSound);
	}
	
	private void verticalMovement()
	{
		if (this.move)
		{
			// Direction flips only after y has passed ±1, so the ball can overshoot by one frame's
			// step before turning.
			if (base.transform.position.y > 1)
			{
				this.moveDirection = false;
			}
			else
			{
				if (base.transform.position.y < -1)
				{
					this.moveDirection = true;
				}
			}
			if (this.moveDirection)
			{
				base.transform.Translate(Vector3.up * this.speed * Time.deltaTime);
			}
			else
			{
				// With speed 2 and deltaTime 0.02, the ball moves 0.04 units per frame.
				base.transform.Translate(Vector3.up * this.speed * -1 * Time.deltaTime);
			}
		}
	}
	
	private void stopMovement()
	{
		// Once cleared, move is never set back to true in this class, so the oscillation stops for
		// good.
		if (this.move && Input.GetKey(KeyCode.Space))
		{
			this.move = false;
		}
	}
}
