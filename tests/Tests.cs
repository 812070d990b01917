/*
 * xUnit tests that drive the game through Example.Command as a player would, then check scene
 * names, visible objects, sounds, saved prefs and Globals. Game's static constructor writes two
 * advert images to one temp folder, serves that folder with AdServer on port 8086, and makes every
 * HttpClient request go through it as a proxy, so advert downloads read these files whatever host
 * they name. Before each test, Game's instance constructor rewrites URL.txt, clears the advert and
 * link state, zeroes the saved unlock and opens a new game.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays a new game through the example's own scenes and the stand-in's frame loop.
/// </summary>
public abstract class Game
{
	/// <summary>
	/// There is one folder for the whole run, and every test reads from it.
	/// </summary>
	protected static readonly string AdFolder = Directory.CreateTempSubdirectory().FullName;

	/// <summary>
	/// The advert server's stand-in serves a folder the tests write; the proxy setting is in force
	/// before the first request.
	/// </summary>
	static Game()
	{
		File.WriteAllText(Path.Combine(AdFolder, "LandscapeAd.png"), "landscape");
		File.WriteAllText(Path.Combine(AdFolder, "PortraitAd.png"), "portrait");
		AdServer.Serve(AdFolder, 8086);
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:8086");
	}

	protected Game()
	{
		// This is written again before each test because one test overwrites it with a link that
		// is not a web address.
		File.WriteAllText(Path.Combine(AdFolder, "URL.txt"), "https://store.example/game\n");
		LinkGlobal.AdClosed = false;
		Application.openedURL = null;
		// PlayerPrefs is static and keeps its values between tests, so the unlock is zeroed here.
		PlayerPrefs.SetInt("LevelsUnlocked", 0);
		Example.Open();
	}

	protected static void Do(params string[] commands)
	{
		foreach (var command in commands)
		{
			Example.Command(command);
		}
	}

	protected static bool Shown(string name)
	{
		// Find checks only activeSelf, so unlike Example's Seen it counts an object whose Image is
		// disabled.
		return GameObject.Find(name) != null;
	}

	protected static string Scene
	{
		get { return Application.loadedLevelName; }
	}

	protected static AudioSource Sound
	{
		get { return GameObject.Find("LevelManager").GetComponent<AudioSource>(); }
	}
}

public class Menus : Game
{
	[Fact]
	public void PlayOpensLevelSelectAndBackReturns()
	{
		Do("Play");
		Assert.Equal("LevelSelect", Scene);
		Do("Back");
		Assert.Equal("MainMenu", Scene);
	}

	[Fact]
	public void MusicGoesOnAcrossScenesOnce()
	{
		Do("Play");
		Assert.True(Shown("Music"));
		Do("Back");
		var music = GameObject.FindGameObjectsWithTag("Music");
		Assert.Single(music);
		Assert.True(music[0].GetComponent<AudioSource>().isPlaying);
	}
}

public class LevelSelect : Game
{
	[Fact]
	public void WithNothingSavedOnlyLevel1Opens()
	{
		Do("Play", "Level2");
		Assert.Equal("LevelSelect", Scene);
		Do("Level1");
		Assert.Equal("Level1", Scene);
	}

	[Fact]
	public void SavedUnlockShowsAndOpensLevel2()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 2);
		Do("Play");
		Assert.Equal("unlocked", GameObject.Find("Level2").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("locked", GameObject.Find("Level3").GetComponent<SpriteRenderer>().sprite.name);
		Do("Level2");
		Assert.Equal("Level2", Scene);
	}
}

public class Levels : Game
{
	static float CameraX
	{
		get { return GameObject.Find("Main Camera").transform.position.x; }
	}

	[Fact]
	public void PanReachesPointBAfterTenSeconds()
	{
		// 9.9 s rounds to 634 frames and 0.2 s to 13 frames, so 647 frames in all, which passes
		// the 640 frames of ten seconds.
		Do("Play", "Level1", "wait 9.9");
		Assert.True(CameraX < 20);
		Assert.Equal(0, Globals.panover);
		Do("wait 0.2");
		Assert.Equal(20, CameraX);
		Assert.Equal(1, Globals.panover);
	}

	[Fact]
	public void SpeedUpCountsOnlyAfterTheLevelOpensThenQuadruplesThePan()
	{
		// A tap on the frame the level opens leaves panspeed at 1, while a tap one second later
		// sets it to 4, and the pan then ends within 3.5 s and resets the speed to 1.
		Do("Play", "Level1", "SpeedUp");
		Assert.Equal(1, Globals.panspeed);
		Do("wait 1", "SpeedUp", "wait 2");
		Assert.Equal(4, Globals.panspeed);
		Assert.True(CameraX < 20);
		Do("wait 0.5");
		Assert.Equal(20, CameraX);
		Assert.Equal(1, Globals.panspeed);
	}

	[Fact]
	public void ScoreTextsFollowTheScore()
	{
		// The short wait gives the level's frames time to copy the score into the text.
		Do("Play", "Level1", "score 7", "wait 0.1");
		Assert.Equal("7", GameObject.Find("ScoreText").GetComponent<Text>().text);
		Do("fail", "wait 2");
		Assert.Equal("Score: 7", GameObject.Find("EndScore").GetComponent<Text>().text);
	}

	[Fact]
	public void PassShowsTheEarnedStarsOneByOneThenTheButtons()
	{
		// On Level1 the thresholds are 10, 20 and 30, so a score of 20 earns exactly two stars,
		// and the test expects them half a second and a second and a half after the banner.
		Do("Play", "Level1", "score 20", "pass", "wait 1.1");
		Assert.Equal("win", Sound.clip.name);
		Assert.True(Sound.isPlaying);
		Assert.True(Shown("UnityAd(Clone)") && Shown("Pass") && !Shown("Fail"));
		Assert.False(Shown("Star1"));
		Do("wait 0.5");
		Assert.True(Shown("Star1") && !Shown("Star2"));
		Do("wait 1");
		Assert.True(Shown("Star2") && !Shown("Star3"));
		Assert.True(Shown("Next") && Shown("Menu") && Shown("Replay"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void PassingAnEarlierLevelKeepsTheSavedUnlock()
	{
		PlayerPrefs.SetInt("LevelsUnlocked", 3);
		// Passing an earlier level must not lower a higher saved unlock.
		Do("Play", "Level1", "pass", "wait 3");
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void FailShowsNoStarsAndNoNext()
	{
		// Even a score above every threshold shows no stars on a fail.
		Do("Play", "Level1", "score 99", "fail", "wait 3");
		Assert.Equal("lose", Sound.clip.name);
		Assert.True(Shown("Fail") && !Shown("Pass"));
		Assert.False(Shown("Star1") || Shown("Star2") || Shown("Star3") || Shown("Next"));
		Assert.True(Shown("Menu") && Shown("Replay"));
	}

	[Fact]
	public void NextReplayAndMenu()
	{
		Do("Play", "Level1", "pass", "wait 3", "Next");
		Assert.Equal("Level2", Scene);
		Do("score 5", "fail", "wait 3", "Replay");
		Assert.Equal("Level2", Scene);
		Assert.True(Shown("SpeedUp") && !Shown("Fail"));
		Assert.Equal(0, Globals.score);
		// Replay opens Level2 again, so OneStar is 10 × 2.
		Assert.Equal(20, Globals.OneStar);
		Do("fail", "wait 3", "Menu");
		Assert.Equal("LevelSelect", Scene);
	}
}

public class Adverts : Game
{
	static string Image(string advert)
	{
		// The test decodes the downloaded bytes to compare them with the text that the static
		// constructor wrote.
		return Encoding.UTF8.GetString(((Texture2D)GameObject.Find(advert).GetComponent<RawImage>().texture).bytes);
	}

	[Fact]
	public void LandscapeAdvertShowsOpensItsLinkAndStaysClosed()
	{
		// 0.29 s is 19 frames and the advert is still hidden, while the 13 frames of 0.2 s after
		// it make 32, or half a second, and by then the image has arrived.
		Do("wait 0.29");
		Assert.False(Shown("LandscapeAd"));
		Do("wait 0.2");
		Assert.Equal("landscape", Image("LandscapeAd"));
		Do("LandscapeAd");
		Assert.Equal("https://store.example/game", Application.openedURL);
		Do("CloseAdLandscape");
		Assert.False(Shown("LandscapeAd"));
		// Going to level select and back lays out the main menu again, and the closed advert must
		// stay hidden.
		Do("Play", "Back", "wait 1");
		Assert.False(Shown("LandscapeAd"));
	}

	[Fact]
	public void ALinkThatIsNotWebOpensNothing()
	{
		// After a tap on a market: link, the advert stays up and no address is opened.
		File.WriteAllText(Path.Combine(AdFolder, "URL.txt"), "market://details?id=game");
		Do("wait 0.5", "LandscapeAd");
		Assert.True(Shown("LandscapeAd"));
		Assert.Null(Application.openedURL);
	}

	[Fact]
	public void PortraitAdvertShowsThePortraitImage()
	{
		// This opens a second game over the one the constructor opened, now with portrait adverts.
		Example.Open(true);
		Do("wait 0.5");
		Assert.False(Shown("LandscapeAd"));
		Assert.Equal("portrait", Image("PortraitAd"));
	}
}
