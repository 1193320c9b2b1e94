using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : SceneTest
{
	static float WorldTurn => Obj("pCylinder1").transform.rotation.eulerAngles.y;

	static Vector3 PlayerAt => Obj("Player").transform.position;

	/// <summary>Scene 1, tapped to play, with the controls on.</summary>
	static void Playing()
	{
		Scenes.Load(1);
		Do("click GameController tapToPlayFun", "wait 1");
	}

	[Fact]
	public void TapToPlayStartsTheWorldTurning()
	{
		Scenes.Load(1);
		Do("wait 2");
		Assert.Equal(0, WorldTurn, 3);
		Do("click GameController tapToPlayFun", "wait 2");
		Assert.Equal(3, WorldTurn, 2);
	}

	[Fact]
	public void CheckpointStoresThePoseThatRessurectionRestores()
	{
		Playing();
		Vector3 reached = PlayerAt;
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
