/*
 * Holds one row of the levels table as DBase reads it: id, name, floor, duration, speed and score,
 * set once in the constructor and read through getters. Start and Update are empty.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Level
{

	private System.Int32 level_id;
	private System.String name;
	private System.String floor;
	private System.Int32 duration;
	/// <summary>
	/// BallController uses this as the ball's oscillation speed in world units per second.
	/// </summary>
	private System.Int32 speed;
	private System.Int32 score;

	public Level(System.Int32 level_id, System.String name, System.String floor, System.Int32 duration, System.Int32 speed, System.Int32 score)
	{
		this.level_id = level_id;
		this.name = name;
		this.floor = floor;
		this.duration = duration;
		this.speed = speed;
		this.score = score;
	}

	public virtual System.Int32 getLevelID()
	{
		return this.level_id;
	}

	public virtual System.String getName()
	{
		return this.name;
	}

	public virtual System.String getFloor()
	{
		return this.floor;
	}

	public virtual System.Int32 getDuration()
	{
		return this.duration;
	}

	public virtual System.Int32 getSpeed()
	{
		return this.speed;
	}

	public virtual System.Int32 getScore()
	{
		return this.score;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}
}
