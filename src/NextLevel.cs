/*
 * Clicking loads the scene with the next build index, for example from index 4 to 5.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class NextLevel : MonoBehaviour
{
	public NextLevel()
	{
	}

	public virtual void OnMouseDown()
	{
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	public virtual void Main()
	{
	}
}
