/*
 * Checks the data layer's saves, scores and levels against a live database, each test reading back
 * what it wrote or the fixed level rows. Test parallelization is turned off for the whole
 * assembly, so these tests and the scene tests, which share the static scene, input and player
 * prefs, run one at a time.
 */
using System;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The data layer against the MariaDB server that setup-db.sh starts, which may hold rows already.</summary>
public class DBaseTests
{
	[Fact]
	public void SaveComesBackByItsCode()
	{
		DBase db = new DBase();
		int code = db.addSave(3, 42, 6, 16, 2);

		Assert.InRange(code, 11111, 99998);
		Save save = db.getSaveByPassword(code);
		Assert.Equal(new[] { 3, 42, 6, 16, 2 }, new[] { save.getLife(), save.getTime(), save.getScore(), save.getTScore(), save.getLevel() });
		// 100000 lies above the range the test accepts for codes, so no save is expected for it.
		Assert.Null(new DBase().getSaveByPassword(100000));
	}

	[Fact]
	public void ScoresComeBackTenAtMostBestFirst()
	{
		string name = Screens.NewName(), other = Screens.NewName();
		DBase db = new DBase();
		// Rows may already exist, so new scores start above the current best: with top 50, name
		// gets 51 to 61 and other gets 62.
		int top = db.getScores().Cast<Highscore>().Select(h => h.getScore()).DefaultIfEmpty(0).Max();
		for (int score = top + 1; score <= top + 11; score++)
		{
			db.addScore(name, score);
		}
		db.addScore(other, top + 12);

		Highscore[] best = db.getScores().Cast<Highscore>().ToArray();
		// The overall list holds ten, best first: 62 from other, then 60 down to 53, so name's 51
		// and 52 drop out.
		Assert.Equal(Enumerable.Range(top + 3, 10).Reverse(), best.Select(h => h.getScore()));
		Assert.Equal(other, best[0].getName());
		Highscore[] mine = db.getScoresByUsername(name).Cast<Highscore>().ToArray();
		// A name's list is capped at ten as well: 61 down to 52, dropping 51.
		Assert.Equal(Enumerable.Range(top + 2, 10).Reverse(), mine.Select(h => h.getScore()));
		Assert.All(mine, h => Assert.Equal(name, h.getName()));
	}

	[Fact]
	public void LevelComesBackById()
	{
		Level level = new DBase().getLevelById(2);

		Assert.Equal((2, "Tennis", "clay", 50, 2, 6), (level.getLevelID(), level.getName(), level.getFloor(), level.getDuration(), level.getSpeed(), level.getScore()));
		Assert.Null(new DBase().getLevelById(99));
	}

	[Fact]
	public void LevelsComeInIdOrder()
	{
		// Exactly four levels are expected, in ascending id order.
		Assert.Equal(new[] { 1, 2, 3, 4 }, new DBase().getLevels().Cast<Level>().Select(l => l.getLevelID()));
	}
}
