/*
 * Downloads the landscape advert image once, 0.3 seconds after start, when the landscape layout is
 * active, then marks it ready in LinkGlobal; Update copies the texture onto the button every frame
 * once it is ready.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;
using UnityEngine.UI;

[Serializable]
public class ChangePNGLandscape : MonoBehaviour
{
	private string url;

	public RawImage LandScapeButton;

	public Texture2D Downloaded;

	public WWW link;

	public ChangePNGLandscape()
	{
		url = "http://ads.example/Adverts/LandscapeAd.png";
	}

	public virtual void Start()
	{
		StartCoroutine(GetReady());
	}

	public virtual IEnumerator GetReady()
	{
		// The delay lets LoadAdverts.Start set the static orientation flags before they are read
		// here.
		yield return new WaitForSeconds(0.3f);
		if (LoadAdverts.Landscape)
		{
			WWW www = new WWW(url);
			yield return www;
			link = www;
			// A failed download leaves the ad not ready, so it is not shown without its image.
			if (!string.IsNullOrEmpty(www.error))
			{
				yield break;
			}
			// The image is loaded into the existing Downloaded texture, so that texture must be
			// assigned in the inspector.
			www.LoadImageIntoTexture(Downloaded);
			LinkGlobal.GotLandScape = true;
		}
	}

	public virtual void Update()
	{
		if (LinkGlobal.GotLandScape && LoadAdverts.Landscape)
		{
			LandScapeButton.texture = Downloaded;
		}
	}

	public virtual void Main()
	{
	}
}
