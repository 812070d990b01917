/*
 * Drives the end of a level: Start resets the shared Globals, caches tagged UI objects and hides
 * them, and Update watches Globals.LevelCompleted, where 1 means passed and 2 means failed. Each
 * outcome plays its clip and runs a coroutine that reveals the results panel step by step; passing
 * also shows coins by score and saves progress to PlayerPrefs.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class LevelManager : MonoBehaviour
{
	public Camera Cammy;

	/// <summary>
	/// Index 0 is the pass sound and index 1 the fail sound.
	/// </summary>
	public AudioClip[] clippers;

	/// <summary>
	/// winonce and loseonce latch to 1 so Update starts each outcome only once, although
	/// LevelCompleted stays set over many frames.
	/// </summary>
	public int winonce;

	public int loseonce;

	public GameObject PassText;

	public GameObject FailText;

	public GameObject Paper;

	public GameObject ScoreMesh;

	public GameObject ScoreText;

	public GameObject EndScore;

	public GameObject GC1;

	public GameObject GC2;

	public GameObject GC3;

	public GameObject C1;

	public GameObject C2;

	public GameObject C3;

	public GameObject next;

	public GameObject menu;

	public GameObject replay;

	public LevelManager()
	{
	}

	public virtual void Start()
	{
		Globals.score = 0;
		Globals.levelopen = 0;
		Globals.panspeed = 1;
		Globals.panover = 0;
		Globals.LevelCompleted = 0;
		// Globals.levelopen becomes 1 after 0.3 seconds, which SpeedUpPan waits for before
		// accepting a click.
		StartCoroutine(FreeScores());
		// FindGameObjectWithTag only returns active objects, so every lookup must happen before
		// the SetActive(false) calls below.
		Paper = GameObject.FindGameObjectWithTag("paper");
		GC1 = GameObject.FindGameObjectWithTag("coinBG1");
		GC2 = GameObject.FindGameObjectWithTag("coinBG2");
		GC3 = GameObject.FindGameObjectWithTag("coinBG3");
		C1 = GameObject.FindGameObjectWithTag("coin1");
		C2 = GameObject.FindGameObjectWithTag("coin2");
		C3 = GameObject.FindGameObjectWithTag("coin3");
		next = GameObject.FindGameObjectWithTag("nextbutton");
		menu = GameObject.FindGameObjectWithTag("menubutton");
		replay = GameObject.FindGameObjectWithTag("replaybutton");
		PassText = GameObject.FindGameObjectWithTag("pass");
		FailText = GameObject.FindGameObjectWithTag("fail");
		ScoreMesh = GameObject.FindGameObjectWithTag("scoremesh");
		ScoreText = GameObject.FindGameObjectWithTag("scoretext");
		EndScore = GameObject.FindGameObjectWithTag("scoreendtext");
		Paper.SetActive(false);
		GC1.SetActive(false);
		GC2.SetActive(false);
		GC3.SetActive(false);
		C1.SetActive(false);
		C2.SetActive(false);
		C3.SetActive(false);
		next.SetActive(false);
		menu.SetActive(false);
		replay.SetActive(false);
		PassText.SetActive(false);
		FailText.SetActive(false);
		EndScore.SetActive(false);
	}

	public virtual IEnumerator FreeScores()
	{
		yield return new WaitForSeconds(0.3f);
		Globals.levelopen = 1;
	}

	public virtual void Update()
	{
		if (Globals.LevelCompleted == 1 && winonce == 0)
		{
			winonce = 1;
			GetComponent<AudioSource>().clip = clippers[0];
			GetComponent<AudioSource>().Play();
			StartCoroutine(LevelPassed());
		}
		if (Globals.LevelCompleted == 2 && loseonce == 0)
		{
			loseonce = 1;
			GetComponent<AudioSource>().clip = clippers[1];
			GetComponent<AudioSource>().Play();
			StartCoroutine(LevelFailed());
		}
	}

	public virtual IEnumerator LevelPassed()
	{
		yield return new WaitForSeconds(1);
		// An advert prefab is loaded from Resources and spawned at this object's position before
		// the panel appears.
		Instantiate(Resources.Load("Sprites/UnityAd", typeof(GameObject)), gameObject.transform.position, Quaternion.identity);
		PassText.SetActive(true);
		Paper.SetActive(true);
		ScoreMesh.SetActive(false);
		ScoreText.SetActive(false);
		EndScore.SetActive(true);
		GC1.SetActive(true);
		GC2.SetActive(true);
		GC3.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		// Coins appear one at a time against the thresholds set by StarScores; with thresholds
		// 100, 200 and 300 and a score of 250, only the first two coins show.
		if (Globals.score >= Globals.OneStar)
		{
			C1.SetActive(true);
		}
		yield return new WaitForSeconds(0.3f);
		if (Globals.score >= Globals.TwoStar)
		{
			C2.SetActive(true);
		}
		yield return new WaitForSeconds(0.3f);
		if (Globals.score >= Globals.ThreeStar)
		{
			C3.SetActive(true);
		}
		// Progress only moves forward: passing scene index 4 with levelsunlocked at 3 stores 4,
		// while replaying an earlier scene leaves the saved value unchanged.
		if (Application.loadedLevel >= Globals.levelsunlocked)
		{
			Globals.levelsunlocked = Application.loadedLevel;
			PlayerPrefs.SetInt("LevelsUnlocked", Globals.levelsunlocked);
		}
		yield return new WaitForSeconds(0.3f);
		next.SetActive(true);
		menu.SetActive(true);
		replay.SetActive(true);
	}

	public virtual IEnumerator LevelFailed()
	{
		// The failure panel shows no coins and no next button, only menu and replay.
		yield return new WaitForSeconds(1);
		Instantiate(Resources.Load("Sprites/UnityAd", typeof(GameObject)), gameObject.transform.position, Quaternion.identity);
		FailText.SetActive(true);
		Paper.SetActive(true);
		ScoreMesh.SetActive(false);
		ScoreText.SetActive(false);
		EndScore.SetActive(true);
		GC1.SetActive(true);
		GC2.SetActive(true);
		GC3.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		menu.SetActive(true);
		replay.SetActive(true);
	}

	public virtual void Main()
	{
	}
}
