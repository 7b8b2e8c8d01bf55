using System;
using UnityEngine;
using MySql.Data;
using MySql.Data.Types;
using MySql.Data.MySqlClient;
using UnityScript.Lang;

/// <summary>
/// Data access for the save, highscores and levels tables. Every method logs any exception and
/// returns 0 or null instead of throwing.
/// </summary>
[System.Serializable]
public class DBase
{
	/// <summary>
	/// Held as object and driven through UnityRuntimeServices.Invoke for Open, Close and Dispose.
	/// The SQL calls cast it back to MySqlConnection.
	/// </summary>
	private System.Object conn;
	private MySqlCommand comm;
	public System.Object lol;

	public DBase()
	{
		try
		{
			// Pooling is on, so Close and Dispose return the underlying link to the pool rather
			// than tearing it down.
			String l = "Server=localhost;Database=gaming;UserID=root;Password=;Pooling=true;";
			conn = new MySqlConnection(l);
		}
		catch (Exception ex)
		{
			Debug.Log(ex);
		}
	}

	/// <summary>
	/// Stores a snapshot of the run and returns the five-digit code that fetches it again through
	/// getSaveByPassword. Returns 0 on any failure, which is outside the range of real codes.
	/// </summary>
	public virtual int addSave(int life, int time, int score, int tscore, int level)
	{
		try
		{
			Save save = (Save) null;
			int passW = 0;
			
			// Draws codes until one matches no existing row, so codes stay unique among saves.
			// Range(int, int) excludes the upper bound, so codes run from 11111 to 99998.
			while (true)
			{
				passW = UnityEngine.Random.Range(11111, 99999);
				save = this.getSaveByPassword(passW);
				if (save == null)
				{
					break;
				}
			}

			UnityRuntimeServices.Invoke(conn, "Open", new System.Object[]{}, typeof(MonoBehaviour));

			// The ?name form is the placeholder prefix Connector/NET accepts for parameters.
			comm = new MySqlCommand("INSERT INTO save (password, life, time, score, tscore, level) VALUES(?password, ?life, ?time, ?score, ?tscore, ?level)", (MySqlConnection) conn);

			MySqlParameter password = (MySqlParameter) null;
			MySqlParameter plife = (MySqlParameter) null;
			MySqlParameter ptime = (MySqlParameter) null;
			MySqlParameter pscore = (MySqlParameter) null;
			MySqlParameter ptscore = (MySqlParameter) null;
			MySqlParameter lvl = (MySqlParameter) null;

			password = (MySqlParameter) this.comm.Parameters.AddWithValue("?password", passW);
			plife = (MySqlParameter) this.comm.Parameters.AddWithValue("?life", life);
			ptime = (MySqlParameter) this.comm.Parameters.AddWithValue("?time", time);
			ptime = (MySqlParameter) this.comm.Parameters.AddWithValue("?score", score);
			ptime = (MySqlParameter) this.comm.Parameters.AddWithValue("?tscore", tscore);
			ptime = (MySqlParameter) this.comm.Parameters.AddWithValue("?level", level);
			
			comm.ExecuteNonQuery();

			UnityRuntimeServices.Invoke(conn, "Close", new System.Object[]{}, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(conn, "Dispose", new System.Object[]{}, typeof(MonoBehaviour));

			return passW;
		}
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
		}
		return 0;
	}

	/// <summary>
	/// Returns null both when no row matches and on error, so addSave reads either case as "code is
	/// free".
	/// </summary>
	public virtual Save getSaveByPassword(int password)
	{
		try
		{
			Save save = (Save) null;
			save = (Save) null;
			UnityRuntimeServices.Invoke(conn, "Open", new System.Object[]{}, typeof(MonoBehaviour));

			comm = new MySqlCommand("SELECT life, time, score, tscore, level FROM save WHERE password = ?password", (MySqlConnection) conn);

			MySqlParameter passW = (MySqlParameter) null;
			passW = (MySqlParameter) this.comm.Parameters.AddWithValue("?password", password);
			MySqlDataReader result = (MySqlDataReader) comm.ExecuteReader();

			// If several rows match, the last one read wins.
			while (result.Read())
			{
				// Each column goes through ToString and int.Parse, so any numeric column type
				// works. A NULL column throws, and the method then returns null.
				save = new Save(int.Parse(System.Convert.ToString(result["life"])), int.Parse(System.Convert.ToString(result["time"])), int.Parse(System.Convert.ToString(result["score"])), int.Parse(System.Convert.ToString(result["tscore"])), int.Parse(System.Convert.ToString(result["level"])));
				
			}

			UnityRuntimeServices.Invoke(conn, "Close", new System.Object[]{}, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(conn, "Dispose", new System.Object[]{}, typeof(MonoBehaviour));

			return save;
		}
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
		}

		return null;
	}

	/// <summary>
	/// Appends one row per call, so the same name can appear many times.
	/// </summary>
	public virtual void addScore(string name, int score)
	{
		try
		{
			UnityRuntimeServices.Invoke(conn, "Open", new System.Object[]{}, typeof(MonoBehaviour));
			
			comm = new MySqlCommand("INSERT INTO highscores (username, score) VALUES(?name, ?score)", (MySqlConnection) conn);
			
			MySqlParameter plName = (MySqlParameter) null;
			MySqlParameter pscore = (MySqlParameter) null;

			plName = (MySqlParameter) this.comm.Parameters.AddWithValue("?name", name);
			pscore = (MySqlParameter) this.comm.Parameters.AddWithValue("?score", score);
			
			comm.ExecuteNonQuery();

			UnityRuntimeServices.Invoke(conn, "Close", new System.Object[]{}, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(conn, "Dispose", new System.Object[]{}, typeof(MonoBehaviour));
		}
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
		}
	}

	/// <summary>
	/// Returns null for an unknown id, so callers that use the result directly need the id to
	/// exist.
	/// </summary>
	public virtual Level getLevelById(int lev_id)
	{
		try
		{
			Level level = (Level) null;
			level = (Level) null;
			UnityRuntimeServices.Invoke(conn, "Open", new System.Object[]{}, typeof(MonoBehaviour));
			
			comm = new MySqlCommand("SELECT level_id AS lev_id, name AS name, floor AS floor, duration AS duration, speed AS speed, score AS score FROM levels WHERE level_id = ?lev_id", (MySqlConnection) conn);

			MySqlParameter plevid = (MySqlParameter) null;
			plevid = (MySqlParameter) this.comm.Parameters.AddWithValue("?lev_id", lev_id);
			MySqlDataReader result = (MySqlDataReader) comm.ExecuteReader();
			
			while (result.Read())
			{
				level = new Level(int.Parse(System.Convert.ToString(result["lev_id"])), System.Convert.ToString(result["name"]), System.Convert.ToString(result["floor"]), int.Parse(System.Convert.ToString(result["duration"])), int.Parse(System.Convert.ToString(result["speed"])), int.Parse(System.Convert.ToString(result["score"])));
			}

			UnityRuntimeServices.Invoke(conn, "Close", new System.Object[]{}, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(conn, "Dispose", new System.Object[]{}, typeof(MonoBehaviour));

			return level;
		}
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
		}
		return null;
	}

	public virtual UnityScript.Lang.Array getScores()
	{
		try
		{
			UnityScript.Lang.Array scores = new UnityScript.Lang.Array();
			UnityRuntimeServices.Invoke(conn, "Open", new System.Object[]{}, typeof(MonoBehaviour));
			
			// Top ten by score, highest first. Ties come back in whatever order the server returns
			// them.
			comm = new MySqlCommand("SELECT user_id AS user_id, username AS name, score AS score FROM highscores ORDER BY score DESC LIMIT 10", (MySqlConnection) conn);

			MySqlDataReader result = (MySqlDataReader) comm.ExecuteReader();
			
			while (result.Read())
			{
				scores.Add(new Highscore(int.Parse(System.Convert.ToString(result["user_id"])), System.Convert.ToString(result["name"]), int.Parse(System.Convert.ToString(result["score"]))));
			}
			
			UnityRuntimeServices.Invoke(conn, "Close", new System.Object[]{}, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(conn, "Dispose", new System.Object[]{}, typeof(MonoBehaviour));

			return scores;
		}
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
		}
		return null;
	}

	public virtual UnityScript.Lang.Array getScoresByUsername(String username)
	{
		try
		{
			UnityScript.Lang.Array scores = new UnityScript.Lang.Array();
			UnityRuntimeServices.Invoke(conn, "Open", new System.Object[]{}, typeof(MonoBehaviour));
			
			// Same top-ten shape as getScores, limited to one username.
			comm = new MySqlCommand("SELECT user_id AS user_id, username AS name, score AS score FROM highscores WHERE username = ?username ORDER BY score DESC LIMIT 10", (MySqlConnection) conn);

			MySqlParameter userN = (MySqlParameter) null;
			userN = (MySqlParameter) this.comm.Parameters.AddWithValue("?username", username);
			
			MySqlDataReader result = (MySqlDataReader) comm.ExecuteReader();
			
			while (result.Read())
			{
				scores.Add(new Highscore(int.Parse(System.Convert.ToString(result["user_id"])), System.Convert.ToString(result["name"]), int.Parse(System.Convert.ToString(result["score"]))));
			}
			
			UnityRuntimeServices.Invoke(conn, "Close", new System.Object[]{}, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(conn, "Dispose", new System.Object[]{}, typeof(MonoBehaviour));

			return scores;
		}
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
		}
		return null;
	}

	public virtual UnityScript.Lang.Array getLevels()
	{
		try
		{
			UnityScript.Lang.Array scores = new UnityScript.Lang.Array();
			UnityRuntimeServices.Invoke(conn, "Open", new System.Object[]{}, typeof(MonoBehaviour));
			
			// Ordered by level_id, so position in the array follows the level number.
			comm = new MySqlCommand("SELECT level_id AS lev_id, name AS name, floor AS floor, duration AS duration, speed AS speed, score AS score FROM levels ORDER BY level_id", (MySqlConnection) conn);


			MySqlDataReader result = (MySqlDataReader) comm.ExecuteReader();
			
			while (result.Read())
			{
				scores.Add(new Level(int.Parse(System.Convert.ToString(result["lev_id"])), System.Convert.ToString(result["name"]), System.Convert.ToString(result["floor"]), int.Parse(System.Convert.ToString(result["duration"])), int.Parse(System.Convert.ToString(result["speed"])), int.Parse(System.Convert.ToString(result["score"]))));
			}
			
			UnityRuntimeServices.Invoke(conn, "Close", new System.Object[]{}, typeof(MonoBehaviour));
			UnityRuntimeServices.Invoke(conn, "Dispose", new System.Object[]{}, typeof(MonoBehaviour));

			return scores;
		}
		catch (Exception ex)
		{
			Debug.Log(ex.ToString());
		}
		return null;
	}
}
