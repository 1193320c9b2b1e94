/*
 * Plays scene 1 through the SceneTest commands given to Do (click, key, swipe, trigger, collide,
 * exit and wait). It checks what the game scripts leave behind: positions, active flags, animator
 * states, PlayerPrefs, Time.timeScale, static flags such as RoosterController.gameOver, and lines
 * written to output. Most tests start from Playing and rely on the fixed layout Scenes.Game
 * builds, so offsets such as the coin 4 units ahead matter here. Waits are in seconds, and many
 * checks bracket a delay by asserting just before it and just after it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : SceneTest
{
	/// <summary>
	/// The world cylinder's y Euler angle, which grows as the world turns; the turn speed is read
	/// as its change over a wait.
	/// </summary>
	static float WorldTurn => Obj("pCylinder1").transform.rotation.eulerAngles.y;

	static Vector3 PlayerAt => Obj("Player").transform.position;

	/// <summary>Scene 1, tapped to play, with the controls on.</summary>
	static void Playing()
	{
		Scenes.Load(1);
		Do("click GameController tapToPlayFun", "wait 1");
	}

	static bool State(string name) => Obj("Player").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(name);

	/// <summary>
	/// Compared to two decimals, which is enough to tell the lanes at x -2.2, 0 and 2.14 apart.
	/// </summary>
	static void AssertLane(float x, float z)
	{
		Assert.Equal(x, PlayerAt.x, 2);
		Assert.Equal(z, PlayerAt.z, 2);
	}

	[Fact]
	public void TapToPlayStartsTheWorldTurning()
	{
		Scenes.Load(1);
		// Before the tap, timeScale is 0, so two seconds and an arrow key leave the world at 0
		// degrees.
		Do("wait 2", "key RightArrow");
		Assert.Equal(0, WorldTurn, 3);
		Assert.Equal(0, Time.timeScale);
		Do("click GameController tapToPlayFun");
		Assert.True(Active("gameControls") && Active("GameGui") && !Active("tapToPlayBtn"));
		Assert.Equal(0, PlayerPrefs.GetInt("ControlOn"));
		Do("wait 0.5");
		Assert.Equal(1, PlayerPrefs.GetInt("ControlOn"));
		// Two seconds after the tap the world has turned 3 degrees, while the player's x is still
		// 0.
		Do("wait 1.5");
		Assert.Equal(3, WorldTurn, 2);
		Assert.Equal(0, PlayerAt.x);
	}

	[Fact]
	public void ArrowsAndSwipesChangeLaneAndJump()
	{
		Playing();
		// Two presses right from the middle and three left from the right lane both stop at the
		// outer lane, so presses beyond the edge change nothing; each 12 s wait lets the move
		// finish.
		Do("key RightArrow", "key RightArrow", "wait 12");
		AssertLane(2.14f, 322.17f);
		Do("key LeftArrow", "key LeftArrow", "key LeftArrow", "wait 12");
		AssertLane(-2.2f, 319.52f);
		// A 200 pixel swipe right followed by a 50 pixel swipe left leaves the player in the
		// middle lane, back at the start z.
		Do("swipe 300 1000 500 1000", "swipe 500 1000 450 1000", "wait 12");
		AssertLane(0, 320.86f);
		Do("key UpArrow");
		Assert.True(State("jump"));
		Assert.True(PlayerAt.y > 0.5f);
		// In mid-jump, F, L and an upward swipe all leave the jump state in place.
		Do("key F", "key L", "swipe 500 800 500 1000");
		Assert.True(State("jump"));
	}

	[Fact]
	public void FlycoinLiftsAndLandTrigLandsWithHurdlesHarmlessFor2s()
	{
		Playing();
		// Flycoin lifts the player to y 6 and turns roosterFall off. landTrig brings the player
		// back to y 0, and a hurdle met right at landing is harmless, while the next one, 12 s
		// later, ends the run.
		Do("trigger Player flycoin", "wait 12");
		Assert.Equal(6, PlayerAt.y, 2);
		Assert.True(Active("flyingPowerUpAnim"));
		Assert.False(Obj("Player").GetComponent<roosterFall>().enabled);
		Do("trigger Player landTrig", "collide Player hurdle", "wait 12");
		Assert.False(RoosterController.gameOver);
		Assert.Equal(0, PlayerAt.y, 2);
		Assert.True(Obj("Player").GetComponent<roosterFall>().enabled);
		Do("collide Player hurdle");
		Assert.True(RoosterController.gameOver);
	}

	[Fact]
	public void CoinAddsToTheTotalAndComesBack()
	{
		PlayerPrefs.SetInt("TotalCoins", 5);
		Playing();
		// TotalCoins starts at 5 and one coin makes it 6, while coinsTxt counts only this run's 1.
		// The coin is hidden by turning off its collider and its mesh renderer, and it is back 1.5
		// s later in the same place.
		Vector3 at = Obj("coin").transform.position;
		Do("trigger Player coin");
		Assert.Equal("1", Shown("coinsTxt"));
		Assert.Equal(6, PlayerPrefs.GetInt("TotalCoins"));
		Assert.False(Obj("coin").GetComponent<BoxCollider>().enabled || Obj("coinMesh").GetComponent<MeshRenderer>().enabled);
		Do("wait 1.5");
		Assert.True(Obj("coin").GetComponent<BoxCollider>().enabled && Obj("coinMesh").GetComponent<MeshRenderer>().enabled);
		Assert.Equal(at, Obj("coin").transform.position);
	}

	[Fact]
	public void MagnetPullsNearCoinsFor8s()
	{
		Playing();
		Vector3 far = Obj("farCoin").transform.position;
		// One second after magnetCoin, the coin 4 ahead sits within 0.1 of Magnet while farCoin,
		// 12 ahead, has not moved; 8.1 s after the pick-up the magnet is off, static flag
		// included.
		Do("trigger Player magnetCoin", "wait 1");
		Assert.True(Active("magnetIndicator"));
		Assert.True(Vector3.Distance(Obj("coin").transform.position, Obj("Magnet").transform.position) < 0.1f);
		Assert.Equal(far, Obj("farCoin").transform.position);
		Do("wait 7.1");
		Assert.False(Active("magnetIndicator") || coinMagnetEffect.magnetActive);
	}

	[Fact]
	public void ShieldMakesHurdlesHarmlessFor8s()
	{
		Playing();
		// Hurdles met 0 s and 7.9 s after shieldCoin pass harmlessly; one met at 8.1 s ends the
		// run.
		Do("trigger Player shieldCoin", "collide Player hurdle", "wait 7.9", "collide Player hurdle");
		Assert.False(RoosterController.gameOver);
		Do("wait 0.2", "collide Player hurdle");
		Assert.True(RoosterController.gameOver);
	}

	/// <summary>
	/// Both ways into a hurdle, a collision on Player or a trigger on hurdleCheck, must end the run
	/// the same way.
	/// </summary>
	[Theory, InlineData("collide Player hurdle"), InlineData("trigger hurdleCheck hurdle")]
	public void HurdleEndsTheRun(string contact)
	{
		Playing();
		Do(contact, "wait 0.1");
		float turn = WorldTurn;
		string score = Shown("scoreTxt");
		Assert.True(RoosterController.gameOver && State("death"));
		Assert.False(Obj("pCylinder1").GetComponent<EnvironmentRotation>().enabled);
		// The dialog appears between 1.2 s and 1.4 s after contact, with the world and the score
		// frozen; timeScale stays 1 until 2.4 s and is 0 by 2.6 s. SaveMeButton shows only while
		// the internet is reachable.
		Do("wait 1.1");
		Assert.False(Active("gameOverDialogue"));
		Do("wait 0.2");
		Assert.True(Active("gameOverDialogue") && !Active("gameControls"));
		Assert.Equal((turn, score), (WorldTurn, Shown("scoreTxt")));
		Do("wait 1");
		Assert.Equal(1, Time.timeScale);
		Do("wait 0.2");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(Application.internetReachability != NetworkReachability.NotReachable, Active("SaveMeButton"));
	}

	[Fact]
	public void ScoreGrowsSavesTheHighScoreAndLevelsUp()
	{
		Playing();
		Do("wait 4");
		// After 4 s the score is 10, give or take 1, and is already saved as HighScore; from 25 s
		// on, the world turns 2 degrees per second.
		Assert.Equal(10, int.Parse(Shown("scoreTxt")), 1.0);
		Assert.Equal(Shown("scoreTxt"), PlayerPrefs.GetInt("HighScore").ToString());
		Assert.True(Active("HighScoreTxt"));
		Do("wait 21");
		float turn = WorldTurn;
		Do("wait 1");
		Assert.Equal(2, WorldTurn - turn, 2);
	}

	[Fact]
	public void PauseShowsTheDialogAndFreezesTimeUntilResumed()
	{
		Playing();
		// The dialog shows at once, but timeScale drops to 0 only between 0.4 s and 0.6 s; a
		// second PauseFunc resumes at once, and Escape toggles the same dialog.
		Do("click GameController PauseFunc", "wait 0.4");
		Assert.True(Active("pauseDailogue") && !Active("gameControls"));
		Assert.Equal(1, Time.timeScale);
		Do("wait 0.2");
		Assert.Equal(0, Time.timeScale);
		Do("click GameController PauseFunc");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("pauseDailogue"));
		Do("key Escape");
		Assert.True(Active("pauseDailogue"));
		Do("key Escape", "wait 0.6");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AfterGameOverSaveMeContinueRestartAndMenu()
	{
		Playing();
		Do("wait 4", "collide Player hurdle", "wait 0.1");
		float stopped = WorldTurn;
		// SaveMeUsed turns the world back 5 degrees from where it stopped and restarts time.
		// continueFuncDelay brings the controls back between 1.9 s and 2.1 s, and a hurdle met
		// right then is harmless. RestartFunc builds a new Player object, and MainMenuFunc loads
		// scene 0.
		Do("wait 3", "click GameController SaveMeUsed");
		Assert.Equal(stopped - 5, WorldTurn, 2);
		Assert.Equal(1, Time.timeScale);
		Assert.False(RoosterController.gameOver || Active("gameOverDialogue"));
		Do("collide Player hurdle", "wait 3", "click GameController continueFuncDelay", "wait 1.9");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("gameControls"));
		Do("wait 0.2", "collide Player hurdle");
		Assert.True(Active("gameControls") && Obj("pCylinder1").GetComponent<EnvironmentRotation>().enabled);
		Assert.False(RoosterController.gameOver);
		Do("wait 3", "collide Player hurdle", "wait 3");
		Assert.True(RoosterController.gameOver);
		GameObject before = Obj("Player");
		Do("click GameController RestartFunc", "wait 0.1");
		Assert.NotSame(before, Obj("Player"));
		Assert.True(Active("tapToPlayBtn"));
		Do("click GameController MainMenuFunc", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void SpawnerAddsTheSecondThenTheFirstPlatformsInTurn()
	{
		Scenes.Load(1);
		// platformSelect is static, so it is set here rather than left over from an earlier test.
		RoosterController.platformSelect = 0;
		Do("trigger Spawner platform");
		// Host.Objects[^1] is the newest clone: every GameObject joins the end of that list when
		// it is built, and platforms have no children to come after it.
		string first = Host.Objects[^1].name;
		Do($"trigger Spawner {first}");
		// The live platform brings a SecondPlatform clone, and that clone in turn brings a
		// platform from the first array.
		Assert.Equal(new[] { "SecondPlatform0(Clone)", "platform1(Clone)" }, new[] { first, Host.Objects[^1].name });
	}

	[Fact]
	public void ZonesShowPartsEnablePlatformActivateCoinsAndRandomLane()
	{
		Scenes.Load(1);
		// Parts entering partsZone shows PartsChild and leaving hides it; platformTrigger ignores
		// a hurdle but enables EnvPart2 for Player.
		Do("trigger partsZone Parts");
		Assert.True(Active("PartsChild"));
		Do("exit partsZone Parts", "trigger platformTrigger hurdle");
		Assert.False(Active("PartsChild") || Active("EnvPart2"));
		Do("trigger platformTrigger Player", "click coinRows ChildActivate");
		// ChildActivate turns on both row coins yet leaves row1 itself inactive.
		Assert.True(Active("EnvPart2") && Active("rowCoin0") && Active("rowCoin1"));
		Assert.False(Active("row1"));
		Assert.Contains(Obj("randomPos").transform.position, new[] { "laneLeft", "laneMiddle", "laneRight" }.Select(n => Obj(n).transform.position));
		Do("click colColor OnDrawGizmosSelected");
		Assert.Contains("gizmo: cube (0.00, 0.00, 440.00) (1.00, 1.00, 1.00) RGBA(1.000, 0.000, 0.000, 0.500)", output.ToString());
	}

	[Fact]
	public void MeshBlinksWhileOparegaIsSet()
	{
		Playing();
		SkinnedMeshRenderer mesh = Obj("mesh").GetComponent<SkinnedMeshRenderer>();
		// O starts the blinking: the mesh is hidden, shown 0.2 s later, then hidden again; a
		// second O stops the blinking with the mesh visible.
		Do("key O");
		Assert.False(mesh.enabled);
		Do("wait 0.2");
		Assert.True(mesh.enabled);
		Do("wait 0.2");
		Assert.False(mesh.enabled);
		Do("key O");
		Assert.True(mesh.enabled);
	}

	[Fact]
	public void FallSpeedGrowsOnlyOffTheGround()
	{
		Playing();
		roosterFall fall = Obj("Player").GetComponent<roosterFall>();
		// On the ground the vertical speed stays 0. After F, a long wait and L, it is negative and
		// still dropping a second later; 12 s on, it no longer changes.
		Do("wait 1");
		Assert.Equal(0, fall.moveDirection.y);
		Do("key F", "wait 12", "key L", "wait 1");
		float falling = fall.moveDirection.y;
		Do("wait 1");
		Assert.True(fall.moveDirection.y < falling && falling < 0);
		Do("wait 12");
		float landed = fall.moveDirection.y;
		Do("wait 1");
		Assert.Equal(landed, fall.moveDirection.y);
	}

	[Fact]
	public void CheckpointStoresThePoseThatRessurectionRestores()
	{
		Playing();
		Vector3 reached = PlayerAt;
		// The checkpoint plays CheckPoints' sound, shows CheckPointMsg for about 3 s and hides
		// itself. After a lane change, Ressurect_Player puts the player one unit above where it
		// stood when the checkpoint was reached, with GameModeSelection.PlayerRotation.
		Do("trigger CheckPoint Player");
		Assert.True(Obj("CheckPoints").GetComponent<AudioSource>().isPlaying);
		Assert.True(Obj("CheckPointMsg").activeSelf);
		Assert.False(Obj("CheckPoint").activeSelf);
		Do("key RightArrow", "wait 3.1");
		Assert.False(Obj("CheckPointMsg").activeSelf);
		Assert.NotEqual(reached.x, PlayerAt.x);
		Do("click GameModeSelection Ressurect_Player");
		Assert.Equal(reached + new Vector3(0, 1, 0), PlayerAt);
		Assert.Equal(GameModeSelection.PlayerRotation, Obj("Player").transform.rotation);
	}

	[Theory, InlineData(0, 1), InlineData(1, 0)]
	public void CanvasPausesSavesAndEndsWithAdsUnlessRemoved(int removeAds, int sound)
	{
		PlayerPrefs.SetInt("Removeads", removeAds);
		PlayerPrefs.SetInt("sound", sound);
		AudioListener.pause = true;
		Playing();
		Do("click RCCCanvas OnPause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(removeAds == 0, output.ToString().Contains("ads: showHeyzapUnity"));
		Do("click RCCCanvas SaveMeUsed");
		Assert.Equal(1, Time.timeScale);
		Assert.True(CanvasController.GamePlayEnabled);
		Assert.Equal(sound == 0, AudioListener.pause);
		Do("click RCCCanvas OnGameOver", "wait 2.9");
		Assert.False(CanvasController.GamePlayEnabled);
		Assert.DoesNotContain("ads: showUnityHeyzap", output.ToString());
		Do("wait 0.2");
		Assert.Equal(removeAds == 0, output.ToString().Contains("ads: showUnityHeyzap"));
	}
}
