/*
 * Clicking this object's collider loads the LevelSelect scene by name.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class Menu : MonoBehaviour
{
	public Menu()
	{
	}

	public virtual void OnMouseDown()
	{
		Application.LoadLevel("LevelSelect");
	}

	public virtual void Main()
	{
	}
}
