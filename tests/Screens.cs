/*
 * Drives the menu, load, list, name-entry, won and lost screens through Program.Run and checks the
 * printed screens, the player prefs and the database rows they leave. Play starts at the menu as a
 * user would; Open jumps straight to one scene after a fresh Begin. Rows from other runs may
 * already exist, so names are made unique and expected lists come from the data layer itself.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The screens, driven through the example with the commands a user types.</summary>
public class Screens
{
	public static string NewName()
	{
		// "test" plus the first eight hex digits of a new GUID, so each call gives a name no
		// earlier run is expected to have used.
		return "test" + Guid.NewGuid().ToString("N").Substring(0, 8);
	}

	/// <summary>Starts the example at the menu and runs the commands; returns the last screen.</summary>
	public static string Play(params string[] commands)
	{
		// Begin's menu screen seeds the fold and each command's screen replaces the last, so only
		// the final one comes back.
		return commands.Aggregate(Program.Begin(), (screen, command) => Program.Run(command));
	}

	/// <summary>Opens a scene as the scene before it would, then runs the commands.</summary>
	public static string Open(int scene, params string[] commands)
	{
		Program.Begin();
		Application.LoadLevel(scene);
		// LoadLevel only queues the scene; the empty first command matches no case and runs one
		// frame, so the load takes effect and its screen is returned even with no commands.
		return commands.Prepend("").Aggregate("", (screen, command) => Program.Run(command));
	}

	static void Set(params (string key, int value)[] prefs)
	{
		foreach ((string key, int value) in prefs)
		{
			PlayerPrefs.SetInt(key, value);
		}
	}

	static string Rows(UnityScript.Lang.Array scores)
	{
		// Each row prints as rank from 1, name and score, one to a line, as the list screens draw
		// them.
		return string.Concat(scores.Cast<Highscore>().Select((h, i) => $"{i + 1}\n{h.getName()}\n{h.getScore()}\n"));
	}

	[Fact]
	public void MenuStartsANewGameAndOpensTheOtherScreens()
	{
		// Leftover prefs are set so the test can see that starting a new game clears them.
		Set(("PlayerScore", 7), ("PlayerLife", 2), ("PlayerGameScore", 4), ("GameTime", 9));

		Assert.StartsWith("scene 1\nLevel 1\n", Play("click Play Game"));
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("Level"), PlayerPrefs.GetInt("PlayerScore")));
		Assert.False(PlayerPrefs.HasKey("PlayerLife") || PlayerPrefs.HasKey("PlayerGameScore") || PlayerPrefs.HasKey("GameTime"));
		Assert.StartsWith("scene 7\n", Play("click Load Game"));
		Assert.StartsWith("scene 5\n", Play("click View Top Champs"));
		Assert.StartsWith("scene 6\n", Play("click Your Results"));
	}

	[Fact]
	public void LoadGameTakesASaveCode()
	{
		int code = new DBase().addSave(2, 30, 4, 10, 3);

		Assert.Contains("\nInvalid Code\n", Play("click Load Game", "type 100000", "click Load"));
		Assert.Contains("\nInvalid Format\n", Play("click Load Game", "type abc", "click Load"));
		Assert.StartsWith("scene 0\n", Play("click Load Game", "click Back"));
		Assert.StartsWith("scene 1\nLevel 3\n", Play("click Load Game", "type " + code, "click Load"));
		// Prefs come from the save fields in another order: addSave(2, 30, 4, 10, 3) gives Level
		// 3, PlayerScore 10, PlayerLife 2, PlayerGameScore 4 and GameTime 30.
		Assert.Equal(new[] { 3, 10, 2, 4, 30 }, new[] { "Level", "PlayerScore", "PlayerLife", "PlayerGameScore", "GameTime" }.Select(PlayerPrefs.GetInt));
	}

	[Fact]
	public void TopChampsListsTheTenBest()
	{
		// A score of a million adds a fresh row, so the screen is matched against whatever top ten
		// the data layer returns.
		new DBase().addScore(NewName(), 1000000);

		Assert.Equal("scene 5\nLegends\n" + Rows(new DBase().getScores()) + "[Back]\n", Play("click View Top Champs"));
		Assert.StartsWith("scene 0\n", Program.Run("click Back"));
	}

	[Fact]
	public void YourResultsListsOneName()
	{
		string name = NewName();
		new DBase().addScore(name, 3);
		new DBase().addScore(name, 8);
		new DBase().addScore(NewName(), 5);

		// Only the typed name's scores show, best first, below the text field echoing that name.
		Assert.Equal($"scene 6\nHistory\n<{name}>\n1\n{name}\n8\n2\n{name}\n3\n[Back]\n", Play("click Your Results", "type " + name));
		Assert.StartsWith("scene 0\n", Program.Run("click Back"));
	}

	[Fact]
	public void EnterYourNameStoresTheScore()
	{
		string name = NewName();
		PlayerPrefs.SetInt("PlayerScore", 0);
		// With a score of zero the name screen goes straight back to the menu.
		Assert.StartsWith("scene 0\n", Open(4));

		PlayerPrefs.SetInt("PlayerScore", 12);
		// "type" with nothing after it leaves the field empty, so Submit stays on scene 4 with the
		// warning.
		Assert.Equal("scene 4\nHistory..\n12 pts | Please enter a valid name\n<>\n[Submit]\n[Cancel]\n", Open(4, "type", "click Submit"));
		Assert.StartsWith("scene 0\n", Open(4, "type " + name, "click Submit"));
		Assert.Equal(12, new DBase().getScoresByUsername(name).Cast<Highscore>().Single().getScore());
		Assert.StartsWith("scene 0\n", Open(4, "click Cancel"));
	}

	[Fact]
	public void LevelWonGoesOnOrEnds()
	{
		Set(("PlayerScore", 6), ("Level", 2), ("PlayerLife", 3), ("PlayerGameScore", 6), ("GameTime", 5));

		Assert.Equal("scene 2\n#Epic\n[Next Level]\n[Exit]\n", Open(2));
		Assert.StartsWith("scene 4\n", Open(2, "click Exit"));
		Assert.StartsWith("scene 1\nLevel 2\n", Open(2, "click Next Level"));
		Assert.False(PlayerPrefs.HasKey("PlayerLife") || PlayerPrefs.HasKey("PlayerGameScore") || PlayerPrefs.HasKey("GameTime"));
		PlayerPrefs.SetInt("Level", 5);
		// Past the last level only Main Menu is offered, and it also leads to name entry.
		Assert.Equal("scene 2\n#Epic\n[Main Menu]\n", Open(2));
		Assert.StartsWith("scene 4\n", Open(2, "click Main Menu"));
	}

	[Fact]
	public void LevelLostTriesAgainOrExits()
	{
		Set(("PlayerScore", 6), ("Level", 3));

		// The lost screen retries the same level, 3 here.
		Assert.StartsWith("scene 1\nLevel 3\n", Open(3, "click Try Again"));
		Assert.StartsWith("scene 4\n", Open(3, "click Exit"));
	}
}
