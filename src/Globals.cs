/*
 * Static fields that the game's scripts share across scenes; Example.Command sets score directly
 * and sets LevelCompleted to 1 for a pass and 2 for a fail.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class Globals : MonoBehaviour
{
	[NonSerialized]
	public static int levelsunlocked;

	[NonSerialized]
	public static int score;

	[NonSerialized]
	public static int levelopen;

	[NonSerialized]
	public static int panspeed;

	[NonSerialized]
	public static int panover;

	[NonSerialized]
	public static int LevelCompleted;

	[NonSerialized]
	public static int OneStar;

	[NonSerialized]
	public static int TwoStar;

	[NonSerialized]
	public static int ThreeStar;

	public virtual void Main()
	{
	}
}
