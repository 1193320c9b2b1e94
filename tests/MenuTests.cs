/*
 * Loads scene 0 with chosen PlayerPrefs and screen sizes, drives the menu through Do, and checks
 * the shown texts, active objects, AudioListener state, Host.Quitted and the ad, link and share
 * lines written to output.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Theory, InlineData(0, false), InlineData(1, true)]
	public void MenuShowsTheStoredScoreCoinsAndSound(int removeAds, bool muted)
	{
		PlayerPrefs.SetInt("HighScore", 42);
		PlayerPrefs.SetInt("TotalCoins", 7);
		PlayerPrefs.SetInt("Removeads", removeAds);
		if (muted)
			PlayerPrefs.SetInt("sound", 0);
		AudioListener.volume = 0.5f;
		Scenes.Load(0);
		Assert.Equal("42", Shown("Score"));
		Assert.Equal("7", Shown("Coins"));
		Assert.Equal(removeAds == 0, output.ToString().Contains("ads: showBanner\nads: ShowInterstitail"));
		Assert.Equal(muted, Active("soundOff"));
		Assert.Equal(!muted, Active("soundOn"));
		Assert.Equal(muted ? 0 : 1, AudioListener.volume);
	}

	[Fact]
	public void SoundButtonsMuteAndUnmute()
	{
		Scenes.Load(0);
		Do("click MainMenu soundOnM");
		Assert.True(Active("soundOff"));
		// The default of 1 makes this fail unless a 0 was actually stored.
		Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
		Assert.Equal(0, AudioListener.volume);
		Do("click MainMenu soundOffM");
		Assert.True(Active("soundOn"));
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void EscapeTogglesTheQuitPanelAndYesQuits()
	{
		Scenes.Load(0);
		Do("key Escape");
		Assert.True(Active("QuitPanel"));
		Assert.False(Active("MainMenuBtn"));
		Do("key Escape");
		Assert.False(Active("QuitPanel"));
		Do("key Escape", "click MainMenu No");
		Assert.False(Active("QuitPanel"));
		Assert.True(Active("MainMenuBtn"));
		Do("key Escape", "click MainMenu Yes");
		Assert.True(Host.Quitted);
		// Host.Quitted is static, so it is reset here to keep later tests from seeing the quit.
		Host.Quitted = false;
	}

	[Fact]
	public void LinksOpenAndShareHandsOnTheLink()
	{
		Scenes.Load(0);
		// EndsWith checks that these four clicks wrote exactly the last four lines, in click
		// order.
		Do("click MainMenu MoreBtnFun", "click MainMenu RateUsFun", "click MainMenu rooster2_link", "click MainMenu Sharebtn");
		const string app = "https://play.google.com/store/apps/details?id=com.example.angry.rooster.run";
		Assert.EndsWith("open url: https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en\n"
			+ $"open url: {app}\nopen url: {app}2.petrun\nshare:  Angry Rooster Run Subway {app}\n", output.ToString());
	}

	[Fact]
	public void PlayShowsLoadingAndLoadsTheGame()
	{
		Scenes.Load(0);
		Do("click MainMenu Play");
		Assert.True(Active("loading"));
		Do("wait 0.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("Player"));
	}

	[Fact]
	public void CameraLetterboxesFadeShowsAndTheCatPlays()
	{
		// Each load follows its own screen command, so tall and wide come from different sizes.
		// Both views are centred: y is (1 - 0.82) / 2 = 0.09 on the tall screen, and x is (1 -
		// 0.75) / 2 = 0.125 on the wide one.
		Do("screen 1080 2340");
		Scenes.Load(0);
		Rect tall = Obj("Main Camera").GetComponent<Camera>().rect;
		Do("screen 1080 1440");
		Scenes.Load(0);
		Rect wide = Obj("Main Camera").GetComponent<Camera>().rect;
		Do("screen 1080 1920");
		Assert.Equal(0.82, tall.height, 2);
		Assert.Equal(0.09, tall.y, 2);
		Assert.Equal(0.75, wide.width, 3);
		Assert.Equal(0.125, wide.x, 3);
		Assert.True(Active("fadeOut"));
		Do("click cat OnMouseDown");
		Assert.True(Obj("cat").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("A_play 0"));
	}
}
