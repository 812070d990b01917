/*
 * Fetches a text file holding a link 0.3 seconds after start and records success in
 * LinkGlobal.GotURL; clicking the object opens that link only once both the link and an advert
 * image have arrived and the text parses as a web address.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class GooglePlayLink : MonoBehaviour
{
	private string url;

	private WWW link;

	public GooglePlayLink()
	{
		url = "http://ads.example/Adverts/URL.txt";
	}

	public virtual void Start()
	{
		StartCoroutine(GetReady());
	}

	public virtual IEnumerator GetReady()
	{
		yield return new WaitForSeconds(0.3f);
		WWW linker = new WWW(url);
		yield return linker;
		// GotURL is set once the request finishes without an error, even if its text is empty.
		if (string.IsNullOrEmpty(linker.error))
		{
			LinkGlobal.GotURL = true;
		}
		link = linker;
		Debug.Log(linker.text);
	}

	public virtual void OnMouseDown()
	{
		if (LinkGlobal.GotURL && LinkGlobal.GotLandScape && IsWebLink(link.text))
		{
			Application.OpenURL(link.text.Trim());
		}
	}

	/// <summary>
	/// Trims whitespace, then accepts only absolute http or https addresses; relative paths and
	/// other schemes return false.
	/// </summary>
	private static bool IsWebLink(string text)
	{
		Uri uri;
		if (string.IsNullOrEmpty(text) || !Uri.TryCreate(text.Trim(), UriKind.Absolute, out uri))
		{
			return false;
		}
		return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
	}

	public virtual void Main()
	{
	}
}
