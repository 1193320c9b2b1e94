// The engine's part: builds the objects of scene 0 (main menu) and scene 1 (game) with the names,
// tags, wiring and first states that the scripts expect. No Unity scene file is written.
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The length of one frame at 60 frames a second, 1/60 or about 0.0167 s, which Load runs right
	/// after loading.
	/// </summary>
	public const float FrameTime = 1 / 60f;

	/// <summary>Loads scene index and runs its first frame.</summary>
	public static void Load(int index)
	{
		// Both builders go into slots 0 and 1 on every call, before LoadLevel, so whichever index
		// is asked for has its builder in place.
		Host.Scenes[0] = Menu;
		Host.Scenes[1] = Game;
		Application.LoadLevel(index);
		Host.Frame(FrameTime);
	}

	/// <summary>
	/// Every scene object is made here. at is a world position: the stub's position setter
	/// subtracts the parent's position, so mesh, placed at start under Player (which is also at
	/// start), gets a localPosition of zero. The object is built active and switched off last when
	/// active is false.
	/// </summary>
	static GameObject New(string name, bool active = true, Vector3 at = default, string tag = "Untagged", GameObject parent = null)
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.parent = parent?.transform;
		o.transform.position = at;
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// A root object with the stub's BoxCollider, whose size stays 1 on each axis unless it is
	/// changed afterwards, as it is for ground.
	/// </summary>
	static GameObject Box(string name, Vector3 at, string tag = "Untagged")
	{
		GameObject o = New(name, true, at, tag);
		o.AddComponent<BoxCollider>();
		return o;
	}

	static Text Txt(string name, bool active = true) => New(name, active).AddComponent<Text>();

	static Image Img(string name) => New(name).AddComponent<Image>();

	/// <summary>A prefab lives outside the scene until it is instantiated.</summary>
	static GameObject Prefab(GameObject o)
	{
		Host.Objects.Remove(o);
		return o;
	}

	/// <summary>
	/// The manager gets every text, button, panel and clip as a separate object; only QuitPanel
	/// starts inactive, and the first Escape in MenuTests shows it.
	/// </summary>
	static void Menu()
	{
		GameObject menu = New("MainMenu");
		menu.AddComponent<AudioSource>();
		MainMenuManager m = menu.AddComponent<MainMenuManager>();
		m.Score = Txt("Score");
		m.Coins = Txt("Coins");
		m.soundOn = New("soundOn");
		m.soundOff = New("soundOff");
		m.tick = new AudioClip();
		m.MainMenuBtn = New("MainMenuBtn");
		m.QuitPanel = New("QuitPanel", false);
		m.loading = New("loading");

		GameObject camera = New("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<cameraAspectRatio>();

		GameObject cat = New("cat");
		// catAnims drives the Animator on its own object; MenuTests clicks OnMouseDown and reads
		// that Animator's state.
		cat.AddComponent<catAnims>().catAnim = cat.AddComponent<Animator>();

		GameObject fade = New("fade");
		fade.AddComponent<fadeOutImg>().fadeOut = New("fadeOut", false, parent: fade);
	}

	static void Game()
	{
		// Offsets on z from here place the level: coin +4, farCoin +12, flycoin +20, magnetCoin
		// +22, shieldCoin +24, CheckPoint +30, landTrig +40 and hurdle +50.
		Vector3 start = new Vector3(0, 0, 320.86f);
		GameObject world = New("pCylinder1");
		// EnvironmentRotation starts disabled, so the world stays still until a script enables it;
		// GameTests finds the turn still at 0 before tap-to-play.
		world.AddComponent<EnvironmentRotation>().enabled = false;

		GameObject player = New("Player", true, start, "Player");
		RoosterController rooster = player.AddComponent<RoosterController>();
		player.AddComponent<Animator>();
		player.AddComponent<AudioSource>();
		player.AddComponent<roosterFall>();
		player.AddComponent<CharacterController>();
		player.AddComponent<Rigidbody>();
		rooster.coinsTxt = Txt("coinsTxt");
		rooster.coinClip = new AudioClip();
		rooster.coinParticles = Prefab(New("coinParticles"));
		rooster.magnetIndicator = New("magnetIndicator");
		rooster.magnetCanvas = New("magnetCanvas");
		rooster.magnetBar = Img("magnetBar");
		rooster.shieldIndicator = New("shieldIndicator");
		rooster.shieldCanvas = New("shieldCanvas");
		rooster.shieldBar = Img("shieldBar");
		rooster.flyingPowerUpAnim = New("flyingPowerUpAnim", false);
		// Magnet is a child at the player's own position; the magnet test measures pulled coins
		// against it.
		New("Magnet", true, start, "Magnet", player);
		GameObject mesh = New("mesh", true, start, parent: player);
		mesh.AddComponent<SkinnedMeshRenderer>();
		mesh.AddComponent<paredal>();
		// hurdleCheck sits one unit ahead of the player on z, with its own collider, and its
		// jumpHurdle is handed the player.
		GameObject hurdleCheck = New("hurdleCheck", true, start + new Vector3(0, 0, 1), parent: player);
		hurdleCheck.AddComponent<BoxCollider>();
		hurdleCheck.AddComponent<jumpHurdle>().player = player;
		// The ground is centred one unit below start and is 1 high, so its top is at y -0.5. The
		// player's unit collider, centred on y 0, has its bottom there too, so
		// CharacterController.Move finds this top under it and holds the player at y 0.
		Box("ground", start + new Vector3(0, -1, 0)).GetComponent<BoxCollider>().size = new Vector3(10, 1, 10);

		GameController game = New("GameController").AddComponent<GameController>();
		game.pauseDailogue = New("pauseDailogue", false);
		game.gameOverDialogue = New("gameOverDialogue", false);
		game.gameControls = New("gameControls", false);
		game.GameGui = New("GameGui", false);
		game.tapToPlayBtn = New("tapToPlayBtn");
		game.SaveMeButton = New("SaveMeButton", false);
		game.Environment = world;
		game.rostrCon = rooster;

		Score score = New("Score").AddComponent<Score>();
		score.scoreTxt = Txt("scoreTxt");
		score.GO_score = Txt("GO_score");
		score.HighScoreTxt = Txt("HighScoreTxt", false);
		score.YourScore = Txt("YourScore");
		score.speedInc = 0.5f;

		Spawner spawner = Box("Spawner", new Vector3(0, 0, 300)).AddComponent<Spawner>();
		spawner.platform = new[] { Prefab(Box("platform0", default, "platform")), Prefab(Box("platform1", default, "platform")) };
		spawner.SecondPlatform = new[] { Prefab(Box("SecondPlatform0", default, "platform")), Prefab(Box("SecondPlatform1", default, "platform")) };
		// A live object named and tagged platform, which the Spawner test finds by name; the
		// prefabs above are out of Host.Objects and can't be found.
		Box("platform", default, "platform");

		New("RCCCanvas").AddComponent<CanvasController>().CheckPointMsg = New("CheckPointMsg");
		GameObject checkPoints = New("CheckPoints");
		checkPoints.AddComponent<AudioSource>();
		GameObject checkPoint = New("CheckPoint", true, start + new Vector3(0, 0, 30), parent: checkPoints);
		checkPoint.AddComponent<BoxCollider>();
		checkPoint.AddComponent<CheckPointScript>();
		New("GameModeSelection").AddComponent<GameModeSelection>().Players = new[] { player };

		// Only coin and farCoin carry coinMagnetEffect; farCoin is tagged coin but sits 12 ahead
		// instead of 4, so the magnet test can tell a pulled coin from one left alone.
		Pickup("coin", start + new Vector3(0, 0, 4)).AddComponent<coinMagnetEffect>();
		Pickup("farCoin", start + new Vector3(0, 0, 12), "coin").AddComponent<coinMagnetEffect>();
		Pickup("flycoin", start + new Vector3(0, 0, 20)).AddComponent<coinRotate>();
		Pickup("magnetCoin", start + new Vector3(0, 0, 22)).AddComponent<coinRotate>();
		Pickup("shieldCoin", start + new Vector3(0, 0, 24)).AddComponent<coinRotate>();
		Box("landTrig", start + new Vector3(0, 0, 40), "landTrig");
		Box("hurdle", start + new Vector3(0, 0, 50), "hurdle");

		Box("partsZone", new Vector3(0, 0, 400)).AddComponent<TriggerAcDeActive>();
		New("PartsChild", false, parent: Box("Parts", new Vector3(0, 0, 400), "Parts"));
		Box("platformTrigger", new Vector3(0, 0, 420)).AddComponent<enablePlatform>().EnvPart2 = New("EnvPart2", false);
		GameObject coins = New("coinRows");
		coins.AddComponent<activateCoins>();
		// rowCoin0 hangs under an active row and rowCoin1 under an inactive one; both coins start
		// inactive.
		New("rowCoin0", false, parent: New("row0", parent: coins));
		New("rowCoin1", false, parent: New("row1", false, parent: coins));
		// Three lane markers at x -2.2, 0 and 2.14, the same x values the lane-change test expects
		// the player to reach.
		New("randomPos").AddComponent<randomPos>().pos = new[]
		{
			New("laneLeft", true, new Vector3(-2.2f, 0, 360)).transform,
			New("laneMiddle", true, new Vector3(0, 0, 360)).transform,
			New("laneRight", true, new Vector3(2.14f, 0, 360)).transform,
		};
		New("colColor", true, new Vector3(0, 0, 440)).AddComponent<colColor>();
	}

	/// <summary>A pick-up: a box collider and a child that holds its mesh.</summary>
	static GameObject Pickup(string name, Vector3 at, string tag = null)
	{
		GameObject o = Box(name, at, tag ?? name);
		New(name + "Mesh", true, at, parent: o).AddComponent<MeshRenderer>();
		return o;
	}
}
