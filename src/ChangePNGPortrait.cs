/*
 * Downloads the portrait advert image 0.3 seconds after start when the portrait layout is active
 * and, on success, sets the shared GotLandScape flag, which LoadAdverts checks for both layouts;
 * Update then shows the texture each frame.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;
using UnityEngine.UI;

[Serializable]
public class ChangePNGPortrait : MonoBehaviour
{
	private string url;

	public RawImage LandScapeButton;

	public Texture2D DownloadedP;

	public WWW link;

	public ChangePNGPortrait()
	{
		url = "http://ads.example/Adverts/PortraitAd.png";
	}

	public virtual void Start()
	{
		StartCoroutine(GetReady());
	}

	public virtual IEnumerator GetReady()
	{
		// Waiting first lets LoadAdverts.Start set LoadAdverts.Portrait before it is read.
		yield return new WaitForSeconds(0.3f);
		if (LoadAdverts.Portrait)
		{
			WWW www = new WWW(url);
			yield return www;
			link = www;
			// A failed download leaves the ad not ready, so it is not shown without its image.
			if (!string.IsNullOrEmpty(www.error))
			{
				yield break;
			}
			www.LoadImageIntoTexture(DownloadedP);
			LinkGlobal.GotLandScape = true;
		}
	}

	public virtual void Update()
	{
		if (LinkGlobal.GotLandScape && LoadAdverts.Portrait)
		{
			LandScapeButton.texture = DownloadedP;
		}
	}

	public virtual void Main()
	{
	}
}
