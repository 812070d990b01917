/*
 * Moves the object from its starting position to pointB over time, then marks the pan as finished
 * in Globals.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class Pan : MonoBehaviour
{
	public Vector3 pointB;

	public Pan()
	{
	}

	public virtual IEnumerator Start()
	{
		Vector3 pointA = transform.position;
		yield return StartCoroutine(MoveObject(transform, pointA, pointB, 5f));
	}

	public virtual IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		float i = 0;
		while (i < 1f)
		{
			// Progress grows by panspeed / 10 per second when time is 5: ten seconds at speed 1,
			// and four times faster after SpeedUpPan sets 4.
			i += Time.deltaTime * Globals.panspeed / time / 2;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
		if (i >= 1f)
		{
			Globals.panover = 1;
			Globals.panspeed = 1;
		}
	}

	public virtual void Main()
	{
	}
}
