/*
 * Wraps a MySQL connection that stores game data: save slots keyed by a random numeric password,
 * high scores, and level definitions. The constructor builds one MySqlConnection, and each method
 * opens it, builds a parameterised command into the shared comm field, reads or writes, then
 * closes and disposes it on the success path. Every exception is caught and logged with Debug.Log,
 * and the method then returns 0 or null or does nothing, so callers must check the result. Read
 * columns are turned into strings and then parsed with int.Parse into Save, Level or Highscore
 * objects.
 */
using System;
using UnityEngine;
using MySql.Data;
using MySql.Data.Types;
using MySql.Data.MySqlClient;

[System.Serializable]
public class DBase
{
	/// <summary>
	/// The single connection that every method opens and closes.
	/// </summary>
	private MySqlConnection conn;
	/// <summary>
	/// Replaced by a new command in each query method.
	/// </summary>
	private MySqlCommand comm;
	public System.Object lol;

	/// <summary>
	/// If building the connection throws, the error is only logged and conn stays null.
	/// </summary>
	public DBase()
	{
		try
		{
			String connectionString = "Server=localhost;Database=gaming;UserID=root;Password=;Pooling=true;";
			conn = new MySqlConnection(connectionString);
		}
		catch (Exception ex)
		{
			Debug.Log(ex);
		}
	}

	/// <summary>
	/// Returns the new save's password, or 0 if any step throws.
	/// </summary>
	public virtual int addSave(int life, int time, int score, int tscore, int level)
	{
		try
		{
			Save save = null;
			int passW = 0;
			
			// Draws five-digit candidates from 11111 to 99998, since the int Range upper bound is
			// exclusive, until getSaveByPassword finds no row; because that lookup also returns
			// null on error, a failed lookup ends the loop as well.
			while (true)
			{
				passW = UnityEngine.Random.Range(11111, 99999);
				save = this.getSaveByPassword(passW);
				if (save == null)
				{
					break;
				}
			}

			conn.Open();

			// The ?name placeholders are MySQL Connector parameters, bound by the AddWithValue
			// calls below.
			comm = new MySqlCommand("INSERT INTO save (password, life, time, score, tscore, level) VALUES(?password, ?life, ?time, ?score, ?tscore, ?level)", conn);

			this.comm.Parameters.AddWithValue("?password", passW);
			this.comm.Parameters.AddWithValue("?life", life);
			this.comm.Parameters.AddWithValue("?time", time);
			this.comm.Parameters.AddWithValue("?score", score);
			this.comm.Parameters.AddWithValue("?tscore", tscore);
			this.comm.Parameters.AddWithValue("?level", level);
			
			comm.ExecuteNonQuery();

			conn.Close();
			conn.Dispose();

			return passW;
		}
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
		}
		return 0;
	}

	/// <summary>
	/// Returns the matching save, or null when no row matches or the query fails.
	/// </summary>
	public virtual Save getSaveByPassword(int password)
	{
		try
		{
			Save save = null;
			conn.Open();

			comm = new MySqlCommand("SELECT life, time, score, tscore, level FROM save WHERE password = ?password", conn);

			this.comm.Parameters.AddWithValue("?password", password);
			MySqlDataReader result = comm.ExecuteReader();

			// If several rows match, each one overwrites save, so the last row read wins.
			while (result.Read())
			{
				// Each column passes through Convert.ToString and int.Parse, so a non-numeric or
				// NULL value throws, and the method logs it and returns null.
				save = new Save(int.Parse(System.Convert.ToString(result["life"])), int.Parse(System.Convert.ToString(result["time"])), int.Parse(System.Convert.ToString(result["score"])), int.Parse(System.Convert.ToString(result["tscore"])), int.Parse(System.Convert.ToString(result["level"])));
				
			}

			conn.Close();
			conn.Dispose();

			return save;
		}
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
		}

		return null;
	}

	/// <summary>
	/// Inserts one high-score row; it returns nothing, and a failure is only logged.
	/// </summary>
	public virtual void addScore(string name, int score)
	{
		try
		{
			conn.Open();
			
			comm = new MySqlCommand("INSERT INTO highscores (username, score) VALUES(?name, ?score)", conn);
			
			this.comm.Parameters.AddWithValue("?name", name);
			this.comm.Parameters.AddWithValue("?score", score);
			
			comm.ExecuteNonQuery();

			conn.Close();
			conn.Dispose();
		}
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
		}
	}

	/// <summary>
	/// Returns the level with this id, or null when no row matches or the query fails.
	/// </summary>
	public virtual Level getLevelById(int lev_id)
	{
		try
		{
			Level level = null;
			conn.Open();
			
			// The aliases keep the result column names equal to the keys read by the indexer
			// below.
			comm = new MySqlCommand("SELECT level_id AS lev_id, name AS name, floor AS floor, duration AS duration, speed AS speed, score AS score FROM levels WHERE level_id = ?lev_id", conn);

			this.comm.Parameters.AddWithValue("?lev_id", lev_id);
			MySqlDataReader result = comm.ExecuteReader();
			
			while (result.Read())
			{
				level = new Level(int.Parse(System.Convert.ToString(result["lev_id"])), System.Convert.ToString(result["name"]), System.Convert.ToString(result["floor"]), int.Parse(System.Convert.ToString(result["duration"])), int.Parse(System.Convert.ToString(result["speed"])), int.Parse(System.Convert.ToString(result["score"])));
			}

			conn.Close();
			conn.Dispose();

			return level;
		}
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
		}
		return null;
	}

	/// <summary>
	/// Returns the ten highest scores, highest first, as Highscore objects; the list is empty if
	/// there are no rows and null on error.
	/// </summary>
	public virtual UnityScript.Lang.Array getScores()
	{
		try
		{
			UnityScript.Lang.Array scores = new UnityScript.Lang.Array();
			conn.Open();
			
			comm = new MySqlCommand("SELECT user_id AS user_id, username AS name, score AS score FROM highscores ORDER BY score DESC LIMIT 10", conn);

			MySqlDataReader result = comm.ExecuteReader();
			
			while (result.Read())
			{
				scores.Add(new Highscore(int.Parse(System.Convert.ToString(result["user_id"])), System.Convert.ToString(result["name"]), int.Parse(System.Convert.ToString(result["score"]))));
			}
			
			conn.Close();
			conn.Dispose();

			return scores;
		}
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
		}
		return null;
	}

	/// <summary>
	/// Does the same as getScores, limited to rows whose username equals the argument.
	/// </summary>
	public virtual UnityScript.Lang.Array getScoresByUsername(String username)
	{
		try
		{
			UnityScript.Lang.Array scores = new UnityScript.Lang.Array();
			conn.Open();
			
			comm = new MySqlCommand("SELECT user_id AS user_id, username AS name, score AS score FROM highscores WHERE username = ?username ORDER BY score DESC LIMIT 10", conn);

			this.comm.Parameters.AddWithValue("?username", username);
			
			MySqlDataReader result = comm.ExecuteReader();
			
			while (result.Read())
			{
				scores.Add(new Highscore(int.Parse(System.Convert.ToString(result["user_id"])), System.Convert.ToString(result["name"]), int.Parse(System.Convert.ToString(result["score"]))));
			}
			
			conn.Close();
			conn.Dispose();

			return scores;
		}
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
		}
		return null;
	}

	/// <summary>
	/// Returns every level ordered by level_id as Level objects, or null on error.
	/// </summary>
	public virtual UnityScript.Lang.Array getLevels()
	{
		try
		{
			UnityScript.Lang.Array levels = new UnityScript.Lang.Array();
			conn.Open();
			
			comm = new MySqlCommand("SELECT level_id AS lev_id, name AS name, floor AS floor, duration AS duration, speed AS speed, score AS score FROM levels ORDER BY level_id", conn);

			MySqlDataReader result = comm.ExecuteReader();
			
			while (result.Read())
			{
				levels.Add(new Level(int.Parse(System.Convert.ToString(result["lev_id"])), System.Convert.ToString(result["name"]), System.Convert.ToString(result["floor"]), int.Parse(System.Convert.ToString(result["duration"])), int.Parse(System.Convert.ToString(result["speed"])), int.Parse(System.Convert.ToString(result["score"]))));
			}
			
			conn.Close();
			conn.Dispose();

			return levels;
		}
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
		}
		return null;
	}
}
