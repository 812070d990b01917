// The engine's host part for the game's scripts: lays out each scene's objects in code (there are no
// scene files), takes the player's taps as typed commands and prints what is on screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
	/// <summary>
	/// Order is the build index that LoadLevel and loadedLevel count in: MainMenu is 0, LevelSelect
	/// 1, and Level1 to Level3 are 2 to 4.
	/// </summary>
	public static readonly string[] Scenes = { "MainMenu", "LevelSelect", "Level1", "Level2", "Level3" };

	/// <summary>
	/// Layout reads this each time it lays out MainMenu, so it also holds on every later return to
	/// the menu.
	/// </summary>
	static bool portrait;

	/// <summary>
	/// The one argument, `portrait`, sets the main menu's adverts to portrait, as its inspector would.
	/// </summary>
	public static void Main(string[] args)
	{
		Open(args.Contains("portrait"));
		Console.WriteLine(Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine(Command(line.Trim()));
		}
	}

	public static void Open(bool portraitAdverts = false)
	{
		portrait = portraitAdverts;
		Engine.Open(Scenes, Layout);
	}

	/// <summary>
	/// A tap on an object by name, `wait S`, or what the level's gameplay scripts would set:
	/// `score N`, `pass`, `fail`. Returns the screen after it.
	/// </summary>
	public static string Command(string line)
	{
		var words = line.Split(' ');
		// This matches the whole line, so a name with a space, such as Main Camera, can be tapped.
		// Only objects that Seen lets through count, and the keywords below take precedence over
		// an object with the same name.
		var target = Engine.objects.FirstOrDefault(o => o.name == line && Seen(o));
		if (words[0] == "wait")
		{
			// The seconds become a rounded count of 1/64 s frames: 0.5 gives 32 frames and 0.29
			// gives 19. A bare wait has no second word and throws.
			Engine.Run(float.Parse(words[1]));
		}
		else if (words[0] == "score")
		{
			Globals.score = int.Parse(words[1]);
		}
		else if (line == "pass" || line == "fail")
		{
			Globals.LevelCompleted = line == "pass" ? 1 : 2;
		}
		else if (target == null)
		{
			// A name that is not on screen changes nothing and runs no frame.
			return line + " is not there";
		}
		else
		{
			// The frame that follows the tap applies any LoadLevel the tap asked for, because a
			// load waits for the start of the next frame.
			target.SendMessage("OnMouseDown");
			Engine.Frame();
		}
		return Screen();
	}

	public static string Screen()
	{
		return Application.loadedLevelName + ": " + string.Join(", ", Engine.objects.Where(Seen).Select(Show));
	}

	static bool Seen(GameObject shown)
	{
		// An object without an Image gives null here, and null != false holds, so only a disabled
		// Image hides an active object. The close buttons start that way.
		return shown.activeSelf && shown.GetComponent<Image>()?.enabled != false;
	}

	static string Show(GameObject shown)
	{
		var text = shown.GetComponent<Text>();
		var sprite = shown.GetComponent<SpriteRenderer>();
		var image = shown.GetComponent<RawImage>();
		var audio = shown.GetComponent<AudioSource>();
		// Only the first of a text, a sprite or a raw image with a texture is shown, and the
		// texture is cast to Texture2D to count its bytes.
		var seen = text != null ? " \"" + text.text + "\""
			: sprite != null ? " [" + sprite.sprite.name + "]"
			: image != null && image.texture != null ? " [" + image.texture.name + ", " + ((Texture2D)image.texture).bytes.Length + " bytes]"
			: "";
		return shown.name + seen + (audio != null && audio.isPlaying ? " (playing " + audio.clip.name + ")" : "");
	}

	static void Layout(string scene)
	{
		if (scene == "MainMenu")
		{
			var music = new GameObject("Music") { tag = "Music" };
			music.AddComponent<MusicLooper>();
			var source = music.AddComponent<AudioSource>();
			source.clip = new AudioClip { name = "music" };
			source.Play();
			new GameObject("Play").AddComponent<LoadSelect>();
			// The adverts start before LoadAdverts, which hides them.
			var landscapeAd = Advert("LandscapeAd");
			var portraitAd = Advert("PortraitAd");
			// The close lambdas read this variable when they are clicked, not when they are made,
			// so assigning it below, before any frame runs, is enough.
			LoadAdverts adverts = null;
			CloseButton("CloseAdLandscape", () => adverts.CloseLandscapeAd());
			CloseButton("CloseAdPortrait", () => adverts.ClosePortraiteAd());
			var holder = new GameObject("Adverts");
			adverts = holder.AddComponent<LoadAdverts>();
			adverts.IsLandscape = !portrait;
			adverts.IsPortrait = portrait;
			var landscapeImage = holder.AddComponent<ChangePNGLandscape>();
			landscapeImage.LandScapeButton = landscapeAd;
			landscapeImage.Downloaded = new Texture2D { name = "landscape advert" };
			var portraitImage = holder.AddComponent<ChangePNGPortrait>();
			portraitImage.LandScapeButton = portraitAd;
			portraitImage.DownloadedP = new Texture2D { name = "portrait advert" };
		}
		else if (scene == "LevelSelect")
		{
			new GameObject("Prefs").AddComponent<GetPrefs>();
			for (int number = 1; number <= 3; number++)
			{
				var button = new GameObject("Level" + number);
				// Button n loads build index n + 1: Level2 gives 3, and Scenes[3] is Level2.
				button.AddComponent<LoadLevel>().scenenumber = number + 1;
				// Every button starts with the locked sprite, and Locked gets its level number and
				// the unlocked sprite, which the tests expect to appear once the save allows it.
				button.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "locked" };
				var locked = button.AddComponent<Locked>();
				locked.number = number;
				locked.spriteImage = new Sprite { name = "unlocked" };
			}
			new GameObject("Back").AddComponent<BackToMenu>();
		}
		else
		{
			// The levels sit at indexes 2 to 4, so level runs from 1 to 3 and scales the stars:
			// Level2 needs 20, 40 and 60.
			int level = Application.loadedLevel - 1;
			var camera = new GameObject("Main Camera");
			camera.AddComponent<Camera>();
			camera.transform.position = new Vector3(0, 0, -10);
			camera.AddComponent<Pan>().pointB = new Vector3(20, 0, -10);
			new GameObject("SpeedUp").AddComponent<SpeedUpPan>();
			var manager = new GameObject("LevelManager");
			manager.AddComponent<AudioSource>();
			manager.AddComponent<LevelManager>().clippers = new[] { new AudioClip { name = "win" }, new AudioClip { name = "lose" } };
			var stars = manager.AddComponent<StarScores>();
			stars.OneStarScore = 10 * level;
			stars.TwoStarScore = 20 * level;
			stars.ThreeStarScore = 30 * level;
			var texts = manager.AddComponent<TextManager>();
			// Each Name:tag pair becomes an object that has only its tag and its Transform.
			foreach (var pair in "Paper:paper Slot1:coinBG1 Slot2:coinBG2 Slot3:coinBG3 Star1:coin1 Star2:coin2 Star3:coin3 Pass:pass Fail:fail ScoreMesh:scoremesh".Split(' '))
			{
				var nameAndTag = pair.Split(':');
				Tagged(nameAndTag[0], nameAndTag[1]);
			}
			texts.levelscore = Tagged("ScoreText", "scoretext").AddComponent<Text>();
			texts.endscore = Tagged("EndScore", "scoreendtext").AddComponent<Text>();
			Tagged("Next", "nextbutton").AddComponent<NextLevel>();
			Tagged("Menu", "menubutton").AddComponent<Menu>();
			Tagged("Replay", "replaybutton").AddComponent<Restart>();
		}
	}

	static RawImage Advert(string name)
	{
		var advert = new GameObject(name);
		advert.AddComponent<GooglePlayLink>();
		return advert.AddComponent<RawImage>();
	}

	static void CloseButton(string name, Action onClick)
	{
		var button = new GameObject(name);
		// The Image starts disabled, so Seen keeps the button off screen and untappable until
		// something enables it.
		button.AddComponent<Image>().enabled = false;
		button.AddComponent<Click>().onClick = onClick;
	}

	static GameObject Tagged(string name, string tag)
	{
		return new GameObject(name) { tag = tag };
	}
}

/// <summary>
/// What a UI button's click, set in the inspector, calls.
/// </summary>
public class Click : MonoBehaviour
{
	public Action onClick;

	public virtual void OnMouseDown()
	{
		onClick();
	}
}
