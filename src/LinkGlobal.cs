/*
 * Static flags shared across scripts for advert readiness: the downloaded image, the link text,
 * and whether the player closed the advert.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class LinkGlobal : MonoBehaviour
{
	[NonSerialized]
	public static bool GotPortrait;

	[NonSerialized]
	public static bool GotLandScape;

	[NonSerialized]
	public static bool GotURL;

	[NonSerialized]
	public static bool AdClosed;

	public virtual void Main()
	{
	}
}
