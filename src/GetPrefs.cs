/*
 * Copies the saved unlocked-level count into Globals at start; a missing key gives 0.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class GetPrefs : MonoBehaviour
{
	public GetPrefs()
	{
	}

	public virtual void Start()
	{
		Globals.levelsunlocked = PlayerPrefs.GetInt("LevelsUnlocked");
	}

	public virtual void Main()
	{
	}
}
