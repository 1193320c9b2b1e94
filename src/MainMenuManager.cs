/*
 * Runs the main menu. On start it shows banner and interstitial ads unless ads were removed, fills
 * the high score and coin totals from PlayerPrefs, restores normal time and applies the saved
 * sound setting. Escape toggles a quit-confirmation panel, which No closes and Yes answers by
 * quitting. The two sound buttons mirror each other: each hides itself, shows the other, stores
 * "sound" as 0 or 1 and sets the global listener volume. Most buttons play the tick clip through
 * this object's AudioSource first.
 */
using UnityEngine;
using UnityEngine.UI;
public class MainMenuManager : MonoBehaviour
{
	public static bool Ft = true;
	public Text Score;
	public Text Coins;

	public GameObject soundOff;
	public GameObject soundOn;

	public AudioClip tick;
	public GameObject MainMenuBtn;
	public GameObject QuitPanel;
	public GameObject loading;
	/// <summary>
	/// True while the quit panel is open; Escape uses it to choose between opening and closing the
	/// panel.
	/// </summary>
	bool quit;

	void Start()
	{

		if (PlayerPrefs.GetInt("Removeads", 0) == 0)
		{
			AdsManager.Instance.hideBanner();
			AdsManager.Instance.showBanner();
			AdsManager.Instance.ShowInterstitail();
		}
		loading.SetActive(false);
		Score.text = PlayerPrefs.GetInt("HighScore", 0).ToString();
		Coins.text = PlayerPrefs.GetInt("TotalCoins", 0).ToString();
		// The game scene can leave time frozen at 0 before returning here, so it is set back to 1.
		Time.timeScale = 1;
		quit = false;

		// "sound" defaults to 1, so sound is on when nothing has been saved yet.
		if (PlayerPrefs.GetInt("sound", 1) == 0)
		{
			soundOff.SetActive(true);
			soundOn.SetActive(false);
			AudioListener.volume = 0;
		}
		else
		{
			soundOff.SetActive(false);
			soundOn.SetActive(true);
			AudioListener.volume = 1;
		}
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{

			GetComponent<AudioSource>().PlayOneShot(tick, 1F);
			if (quit)
			{
				quit = false;
				No();
			}
			else
			{
				quit = true;
				QuitPanel.SetActive(true);
				MainMenuBtn.SetActive(false);

				if (PlayerPrefs.GetInt("Removeads", 0) == 0)
				{
					AdsManager.Instance.showHeyzapUnity();
				}
			}
		}

	}

	public void Play()
	{

		GetComponent<AudioSource>().PlayOneShot(tick, 1F);
		loading.SetActive(true);
		Time.timeScale = 1;
		Application.LoadLevel(1);
	}

	public void MoreBtnFun()
	{
		GetComponent<AudioSource>().PlayOneShot(tick, 1F);
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");

	}

	public void RateUsFun()
	{
		GetComponent<AudioSource>().PlayOneShot(tick, 1F);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.angry.rooster.run");
	}

	public void rooster2_link()
	{
		GetComponent<AudioSource>().PlayOneShot(tick, 1F);
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.angry.rooster.run2.petrun");

	}

	public void Sharebtn()
	{

		// Shares a title and store link through SocialNetworks.ShareURL; unlike the other buttons
		// it plays no tick.
		SocialNetworks.ShareURL(
			" Angry Rooster Run Subway",
			"https://play.google.com/store/apps/details?id=com.example.angry.rooster.run");



	}

	public void No()
	{
		quit = false;
		GetComponent<AudioSource>().PlayOneShot(tick, 1F);
		MainMenuBtn.SetActive(true);
		QuitPanel.SetActive(false);
	}

	public void Yes()
	{

		GetComponent<AudioSource>().PlayOneShot(tick, 1F);
		Application.Quit();
	}

	/// <summary>
	/// Bound to the visible "on" button: turns sound off and saves 0.
	/// </summary>
	public void soundOnM()
	{
		GetComponent<AudioSource>().PlayOneShot(tick, 1F);
		soundOff.SetActive(true);
		soundOn.SetActive(false);
		PlayerPrefs.SetInt("sound", 0);
		PlayerPrefs.Save();
		AudioListener.volume = 0;
	}

	/// <summary>
	/// Reverse of soundOnM: turns sound on and saves 1.
	/// </summary>
	public void soundOffM()
	{
		GetComponent<AudioSource>().PlayOneShot(tick, 1F);
		soundOff.SetActive(false);
		soundOn.SetActive(true);
		PlayerPrefs.SetInt("sound", 1);
		PlayerPrefs.Save();
		AudioListener.volume = 1;
	}

}
