/*
 * Clicking clears the per-level score, pan, completion and star values in Globals, then reloads
 * the current scene so it starts fresh.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class Restart : MonoBehaviour
{
	public Restart()
	{
	}

	public virtual void OnMouseDown()
	{
		Globals.score = 0;
		Globals.levelopen = 0;
		Globals.panspeed = 1;
		Globals.panover = 0;
		Globals.LevelCompleted = 0;
		Globals.OneStar = 0;
		Globals.TwoStar = 0;
		Globals.ThreeStar = 0;
		Application.LoadLevel(Application.loadedLevel);
	}

	public virtual void Main()
	{
	}
}
