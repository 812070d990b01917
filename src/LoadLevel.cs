/*
 * A level button that loads its scene only when the saved unlock count reaches one less than the
 * scene number; scene 3 needs levelsunlocked of at least 2.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class LoadLevel : MonoBehaviour
{
	public int scenenumber;

	public int realnum;

	public LoadLevel()
	{
	}

	public virtual void Start()
	{
		realnum = scenenumber - 1;
		if (Globals.levelsunlocked == 0)
		{
			Globals.levelsunlocked = 1;
		}
	}

	public virtual void OnMouseDown()
	{
		if (Globals.levelsunlocked >= realnum)
		{
			Application.LoadLevel(scenenumber);
		}
	}

	public virtual void Main()
	{
	}
}
