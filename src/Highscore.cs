/*
 * Holds one high-score row built by DBase: an id, a name and a score, set in the constructor and
 * read through getters. Start and Update are empty.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Highscore
{

	private System.Int32 score_id;
	private System.String name;
	private System.Int32 score;

	public Highscore(System.Int32 score_id, System.String name, System.Int32 score)
	{
		this.score_id = score_id;
		this.name = name;
		this.score = score;
	}

	public virtual System.Int32 getScoreId()
	{
		return this.score_id;
	}

	public virtual System.String getName()
	{
		return this.name;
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
