/*
 * Keeps one music object across scene loads: a newcomer that finds more than one Music-tagged
 * object destroys itself, and the kept one is marked to survive scene changes.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class MusicLooper : MonoBehaviour
{
	public MusicLooper()
	{
	}

	public virtual void Awake()
	{
		if (GameObject.FindGameObjectsWithTag("Music").Length > 1)
		{
			Destroy(gameObject);
		}
		DontDestroyOnLoad(transform.gameObject);
	}

	public virtual void Main()
	{
	}
}
