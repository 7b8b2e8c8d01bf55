/*
 * Plays the game scene through Program.Run and checks both the printed screen and the live
 * objects, which stay in the static scene between calls. Each test restarts from the menu with
 * Play, or jumps in with Open after setting player prefs. The screens checked are the level label,
 * the clock, goals against the target, a message, the score and the ball's screen position.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Screens;

/// <summary>The game scene, played through the example with the commands a user types.</summary>
public class GameTests
{
	/// <summary>
	/// Looked up on each read, so after a goal it returns the new ball rather than the old one.
	/// </summary>
	static GameObject Ball => GameObject.FindGameObjectWithTag("ball");
	static int Lives => GameObject.FindGameObjectsWithTag("life").Length;

	[Fact]
	public void LevelStartsWithFiveLivesAndOneBall()
	{
		// The ball starts at the screen centre, 400 by 300 on the 800 by 600 screen.
		Assert.Equal("scene 1\nLevel 1\n59\n0/4\nHere we go!\n0\nball at 400 300\n", Play("click Play Game"));
		Assert.Equal((5, 1), (Lives, GameObject.FindGameObjectsWithTag("ball").Length));
	}

	[Fact]
	public void BallBobsBetweenMinusOneAndOneUntilSpace()
	{
		Play("click Play Game", "wait 0.5");
		// Heights sampled every quarter second over five seconds stay within about one unit of
		// zero.
		Assert.Equal(0.5, Ball.transform.position.y, 0.1);
		float[] heights = Enumerable.Range(0, 20).Select(i =>
		{
			Program.Run("wait 0.25");
			return Ball.transform.position.y;
		}).ToArray();
		Assert.InRange(heights.Min(), -1.04, -0.9);
		Assert.InRange(heights.Max(), 0.9, 1.04);

		// Space stops the bob, so a further second leaves the height unchanged.
		Program.Run("key Space");
		float stopped = Ball.transform.position.y;
		Program.Run("wait 1");
		Assert.Equal(stopped, Ball.transform.position.y);
	}

	[Fact]
	public void ThrowNeedsAPressOnTheStoppedBall()
	{
		// Drags before Space, or starting away from the ball, give no force; a right press between
		// press and release also leaves the force at zero.
		Play("click Play Game", "press 400 300", "release 300 200", "key Space", "press 480 300", "release 300 200");
		Assert.Equal(default, Ball.rigidbody.force);
		Program.Run("press 400 300");
		Program.Run("rpress");
		Program.Run("release 300 200");
		Assert.Equal(default, Ball.rigidbody.force);

		Program.Run("press 410 290");
		Assert.Equal(Color.green, GameObject.FindGameObjectWithTag("basketball").renderer.material.color);
		// A drag of 100 pixels left and down gives about 308 right and up and turns gravity on; a
		// second drag adds nothing.
		Program.Run("release 310 190");
		Vector3 force = Ball.rigidbody.force;
		Assert.Equal(308, force.x, 0.5);
		Assert.Equal(308, force.y, 0.5);
		Assert.True(Ball.rigidbody.useGravity);
		Program.Run("press 410 290");
		Program.Run("release 310 190");
		Assert.Equal(force, Ball.rigidbody.force);
	}

	[Fact]
	public void BallLooksFollowTheLevelAndFlipThePowerUp()
	{
		foreach (int level in new[] { 2, 3, 4 })
		{
			PlayerPrefs.SetInt("Level", level);
			Open(1, "wait 0");
			BallController ball = (BallController) Ball.GetComponent(typeof(BallController));
			Material look = GameObject.FindGameObjectWithTag("basketball").renderer.material;
			// The basketball's material is the very object held in the tennis, beach or softball
			// field, picked by level minus two.
			Assert.Same(new[] { ball.tennis, ball.beach, ball.softball }[level - 2], look);
		}
		Renderer powerup = GameObject.FindGameObjectWithTag("powerup").renderer;
		Assert.Equal(Color.red, powerup.material.color);
		Program.Run("hit goal");
		Assert.Equal(Color.blue, powerup.material.color);
	}

	[Fact]
	public void CollisionsScoreAndCostLives()
	{
		// A floor hit costs a life and a goal gives one back, without going above five; a wall hit
		// also costs a life, as the later run shows.
		Assert.Contains("\n0/4\nOhh.. Try again.\n", Play("click Play Game", "hit floor"));
		Assert.Equal(4, Lives);
		GameObject ball = Ball;
		Assert.Contains("\n2/4\nGooooooooaal!!\n2\n", Program.Run("hit goal"));
		Assert.NotSame(ball, Ball);
		Assert.Equal(5, Lives);
		Assert.Contains("\n4/4\n#CHAMPION!\n", Program.Run("hit goal"));
		Assert.Contains("\n6/4\nHe's Still Going!!\n", Program.Run("hit goal"));
		Assert.Equal(5, Lives);
		Assert.Contains("\nCLOOOOOSE!!!\n", Program.Run("hit hoop"));
		Assert.Contains("\nOn the plate!!\n", Program.Run("hit baskitPlate"));

		// Wall plus three floors leaves one life; losing that last one opens scene 3.
		Assert.StartsWith("scene 1\n", Play("click Play Game", "hit wall", "hit floor", "hit floor", "hit floor"));
		Assert.Equal(1, Lives);
		Assert.StartsWith("scene 3\n", Program.Run("hit floor"));
	}

	[Fact]
	public void PowerUpPushesTheBallUpWhenBlue()
	{
		// Entering the red power-up adds a downward force of 100; after a goal turns it blue, the
		// push is upward.
		Assert.Contains(", force 0 -100 0\n", Play("click Play Game", "trigger"));
		Assert.Contains("force 0 100 0\n", Program.Run("hit goal") + Program.Run("trigger"));
	}

	[Fact]
	public void ClockEndsTheLevel()
	{
		// Two goals and 39 seconds leave 20 on the clock; 21 more end the level with the target
		// met, opening scene 2 and storing the score, game score and next level, while one goal
		// through 60 seconds opens scene 3.
		Assert.Contains("\n20\n4/4\nTime is almost up!\n4\n", Play("click Play Game", "hit goal", "hit goal", "wait 39"));
		Assert.StartsWith("scene 2\n", Program.Run("wait 21"));
		Assert.Equal(new[] { 4, 4, 2 }, new[] { "PlayerScore", "PlayerGameScore", "Level" }.Select(PlayerPrefs.GetInt));

		Assert.StartsWith("scene 3\n", Play("click Play Game", "hit goal", "wait 60"));
	}

	[Fact]
	public void SaveCodeResumesTheGame()
	{
		// Script exceptions are logged to the console rather than thrown, so the output is
		// captured and checked to catch a script failing inside the save.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		string screen = Play("click Play Game", "hit goal", "hit floor", "key LeftControl K");
		Console.SetOut(console);
		Assert.DoesNotContain("Exception", log.ToString());
		string code = Code(screen);
		// Keys still held from the frame before do not count as pressed again, so holding the
		// shortcut across frames must leave the shown code unchanged.
		Input.keys.UnionWith(new[] { KeyCode.LeftControl, KeyCode.K });
		string held = Code(Program.Run("wait 0"));
		Input.keys.UnionWith(new[] { KeyCode.LeftControl, KeyCode.K });
		Assert.Equal(held, Code(Program.Run("wait 0")));

		// Loading the code restores goals, score and four lives; the clock shows 58 where a new
		// level shows 59, and 57 after a second save and load.
		Assert.StartsWith("scene 1\nLevel 1\n58\n2/4\nHere we go!\n2\n", Play("click Load Game", "type " + code, "click Load"));
		Assert.Equal(4, Lives);
		string again = Code(Program.Run("key LeftControl K"));
		Assert.StartsWith("scene 1\nLevel 1\n57\n2/4\nHere we go!\n2\n", Play("click Load Game", "type " + again, "click Load"));
	}

	static string Code(string screen)
	{
		// The prefix "Game Saved! Password: " is 22 characters, so the rest of that one line is
		// the code.
		return screen.Split('\n').Single(line => line.StartsWith("Game Saved! Password: ")).Substring(22);
	}
}
