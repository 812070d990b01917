/*
 * Controls the advert overlay: Start publishes the inspector orientation choice as static flags
 * read by the image downloaders, clears the readiness flags and hides both advert objects. After
 * 0.3 seconds Update shows the advert matching the orientation once image and link are ready,
 * until a close method hides it.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;
using UnityEngine.UI;

[Serializable]
public class LoadAdverts : MonoBehaviour
{
	public bool IsLandscape;

	[NonSerialized]
	public static bool Landscape;

	public bool IsPortrait;

	[NonSerialized]
	public static bool Portrait;

	private GameObject LandscapeAd;

	private GameObject LandscapeClose;

	private GameObject PortraitAd;

	private GameObject PortraitClose;

	private int open;

	public LoadAdverts()
	{
		// Landscape is the default layout unless the inspector changes it.
		IsLandscape = true;
	}

	public virtual void Start()
	{
		if (IsLandscape)
		{
			Landscape = true;
		}
		if (!IsLandscape)
		{
			Landscape = false;
		}
		if (IsPortrait)
		{
			Portrait = true;
		}
		if (!IsPortrait)
		{
			Portrait = false;
		}
		// GameObject.Find only finds active objects, so the ads are looked up before being hidden.
		LandscapeClose = GameObject.Find("CloseAdLandscape");
		PortraitClose = GameObject.Find("CloseAdPortrait");
		LandscapeAd = GameObject.Find("LandscapeAd");
		PortraitAd = GameObject.Find("PortraitAd");
		LandscapeAd.SetActive(false);
		PortraitAd.SetActive(false);
		// AdClosed is not reset here, so a closed advert stays closed when a later scene loads.
		LinkGlobal.GotPortrait = false;
		LinkGlobal.GotLandScape = false;
		LinkGlobal.GotURL = false;
		StartCoroutine(GetReady());
	}

	public virtual IEnumerator GetReady()
	{
		yield return new WaitForSeconds(0.3f);
		open = 1;
	}

	public virtual void Update()
	{
		// Exactly one orientation flag must be set; with both or neither true, no advert is shown.
		if (open == 1 && IsLandscape && !IsPortrait && LinkGlobal.GotLandScape && LinkGlobal.GotURL && !LinkGlobal.AdClosed)
		{
			LandscapeAd.SetActive(true);
			LandscapeAd.GetComponent<RawImage>().enabled = true;
			LandscapeClose.GetComponent<Image>().enabled = true;
		}
		if (open == 1 && !IsLandscape && IsPortrait && LinkGlobal.GotLandScape && LinkGlobal.GotURL && !LinkGlobal.AdClosed)
		{
			PortraitAd.SetActive(true);
			PortraitClose.GetComponent<Image>().enabled = true;
			PortraitAd.GetComponent<RawImage>().enabled = true;
		}
	}

	public virtual void CloseLandscapeAd()
	{
		LinkGlobal.AdClosed = true;
		LandscapeAd.SetActive(false);
	}

	public virtual void ClosePortraiteAd()
	{
		LinkGlobal.AdClosed = true;
		PortraitAd.SetActive(false);
	}

	public virtual void Main()
	{
	}
}
