/*
 * Holds one saved game as DBase.getSaveByPassword reads it back: lives, time, score, tscore and
 * level, set in the constructor and read through getters. The password that identifies a save is
 * returned as an int by DBase.addSave rather than stored through this constructor. Start and
 * Update are empty.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Save
{
	private System.Int32 saveid;
	private System.String password;
	private System.Int32 life;
	private System.Int32 time;
	private System.Int32 score;
	private System.Int32 tscore;
	private System.Int32 level;
	
	public Save(System.Int32 life, System.Int32 time, System.Int32 score, System.Int32 tscore, System.Int32 level)
	{
		this.life = life;
		this.time = time;
		this.score = score;
		this.tscore = tscore;
		this.level = level;
	}

	public virtual System.Int32 getSaveId()
	{
		return this.saveid;
	}

	public virtual System.String getPassword()
	{
		return this.password;
	}

	public virtual System.Int32 getLife()
	{
		return this.life;
	}

	public virtual System.Int32 getTime()
	{
		return this.time;
	}

	public virtual System.Int32 getScore()
	{
		return this.score;
	}

	public virtual System.Int32 getTScore()
	{
		return this.tscore;
	}

	public virtual System.Int32 getLevel()
	{
		return this.level;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
