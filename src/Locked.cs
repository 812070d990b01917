/*
 * At start, swaps in spriteImage once the saved unlock count reaches number, so levels not yet
 * reached keep their original sprite.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class Locked : MonoBehaviour
{
	public int number;

	public Sprite spriteImage;

	public Locked()
	{
	}

	public virtual void Start()
	{
		if (Globals.levelsunlocked >= number)
		{
			GetComponent<SpriteRenderer>().sprite = spriteImage;
		}
	}

	public virtual void Main()
	{
	}
}
