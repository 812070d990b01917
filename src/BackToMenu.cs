/*
 * Clicking this object's collider loads the scene named MainMenu, replacing the current scene.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class BackToMenu : MonoBehaviour
{
	public BackToMenu()
	{
	}

	public virtual void OnMouseDown()
	{
		Application.LoadLevel("MainMenu");
	}

	public virtual void Main()
	{
	}
}
