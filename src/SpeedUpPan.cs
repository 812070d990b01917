/*
 * Clicking after the level opens quadruples the pan speed and removes this button, so it works
 * only once.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class SpeedUpPan : MonoBehaviour
{
	public SpeedUpPan()
	{
	}

	public virtual void OnMouseDown()
	{
		if (Globals.levelopen == 1)
		{
			Globals.panspeed = 4;
			Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
