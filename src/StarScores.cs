/*
 * Publishes this level's inspector coin thresholds to Globals in Awake, before LevelManager
 * compares the final score against them.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class StarScores : MonoBehaviour
{
	public int OneStarScore;

	public int TwoStarScore;

	public int ThreeStarScore;

	public StarScores()
	{
	}

	public virtual void Awake()
	{
		Globals.OneStar = OneStarScore;
		Globals.TwoStar = TwoStarScore;
		Globals.ThreeStar = ThreeStarScore;
	}

	public virtual void Main()
	{
	}
}
