/*
 * Every frame, writes the current score to the in-level label and to the end-panel label, the
 * latter prefixed with "Score: ".
 */
using System;
using UnityEngine;
using Boo.Lang;
using UnityEngine.UI;

[Serializable]
public class TextManager : MonoBehaviour
{
	public Text levelscore;

	public Text endscore;

	public TextManager()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		levelscore.text = Globals.score.ToString();
		endscore.text = "Score: " + Globals.score;
	}

	public virtual void Main()
	{
	}
}
