/*
 * Drives the game scene's session flow: it starts with Time.timeScale at 0 until tapToPlayFun
 * unfreezes it, watches the static RoosterController.gameOver flag each frame to open the
 * game-over dialogue once, and handles pause, resume, restart, continue and save-me. Pausing and
 * game over show their dialogues first and freeze time only after a short Invoke delay (pausewait,
 * overwait). The private flags pauseB and gameOverShow keep each transition from repeating, and
 * reset clears them together with the shared gameOver flag. AdsManager ad calls are made only
 * while the "Removeads" preference is 0.
 */
using UnityEngine;
public class GameController : MonoBehaviour
{
	/// <summary>
	/// Static, so it keeps its value across scene reloads; GameOverFunc raises it and wraps it back
	/// to 0 when it reaches 4, so it cycles 1, 2, 3, 0.
	/// </summary>
	public static int ad = 0;
	public bool ADDS = true;
	public GameObject pauseDailogue;
	public GameObject gameOverDialogue;
	public GameObject gameControls;
	public GameObject GameGui;
	public GameObject tapToPlayBtn;
	private bool pauseB;
	private bool gameOverShow;
	public GameObject Environment;
	private Quaternion EnvRotation;
	public GameObject SaveMeButton;
	/// <summary>
	/// Flips between 1 and 0 on each RestartFunc to choose one of two start rotations for the
	/// environment cylinder.
	/// </summary>
	private int envStart;
	public RoosterController rostrCon;
	void Awake()
	{
		envStart = 1;

		// Keeps the scene frozen until the player taps to play.
		Time.timeScale = 0;
		reset();
		if (PlayerPrefs.GetInt("Removeads", 0) == 0)
		{
			AdsManager.Instance.HideAdmobInterstitial();
		}
	}

	void reset()
	{
		gameOverShow = false;
		pauseB = false;
		RoosterController.gameOver = false;
	}

	void Update()
	{
		print(Time.timeScale);

		// gameOverShow latches, so the delayed GameOverFunc is scheduled once per death instead of
		// every frame.
		if (RoosterController.gameOver && !gameOverShow)
		{
			print("this is");
			Invoke("GameOverFunc", 1.3f);
			gameOverShow = true;
		}
		// Escape toggles pause, but is ignored once the run is over.
		if (Input.GetKeyDown(KeyCode.Escape) && !RoosterController.gameOver)
		{
			PauseFunc();
		}
	}

	public void tapToPlayFun()
	{
		Time.timeScale = 1;
		gameControls.SetActive(true);
		tapToPlayBtn.SetActive(false);
		GameGui.SetActive(true);
		GameObject.Find("pCylinder1").GetComponent<EnvironmentRotation>().enabled = true;
		// The "ControlOn" preference is written half a second after play begins.
		Invoke("TurnOnControls", 0.5f);
	}

	private void TurnOnControls()
	{
		PlayerPrefs.SetInt("ControlOn", 1);
		PlayerPrefs.Save();
	}

	public void PauseFunc()
	{
		if (!pauseB)
		{
			pauseDailogue.SetActive(true);
			gameControls.SetActive(false);
			// Time stops only after 0.5 s; ResumeFunc cancels this invoke so a quick resume is not
			// followed by a freeze.
			Invoke("pausewait", 0.5f);
			pauseB = true;
			if (PlayerPrefs.GetInt("Removeads", 0) == 0)
			{
				AdsManager.Instance.showHeyzapUnity();
			}
		}
		else
		{
			ResumeFunc();
		}
	}

	void GameOverFunc()
	{
		print("GO");
		// Remembers the environment rotation at death so SaveMeUsed can restore it.
		EnvRotation = Environment.transform.rotation;

		ad++;
		SaveMeButton.SetActive(false);
		gameOverDialogue.SetActive(true);
		gameControls.SetActive(false);
		// overwait freezes time 1.2 s after the dialogue appears and decides whether the save-me
		// button is shown.
		Invoke("overwait", 1.2f);


		if (PlayerPrefs.GetInt("Removeads", 0) == 0)
		{
			AdsManager.Instance.showUnityHeyzap();
		}
		if (ad < 4)
		{
		}
		else
		{
			ad = 0;
		}
	}

	public void RestartFunc()
	{
		gameOverDialogue.SetActive(false);
		gameControls.SetActive(true);
		GameGui.SetActive(false);
		Time.timeScale = 1;
		reset();
		Application.LoadLevel(Application.loadedLevel);

		// When envStart is 1 the cylinder is reset to zero rotation; when it is 0 it is set to 214
		// degrees about Y. The flag then flips for the next restart.
		if (envStart == 1)
		{
			GameObject.Find("pCylinder1").GetComponent<EnvironmentRotation>().transform.rotation = Quaternion.Euler(Vector3.zero);
			envStart = 0;
		}
		else
		{
			GameObject.Find("pCylinder1").GetComponent<EnvironmentRotation>().transform.rotation = Quaternion.Euler(new Vector3(0, 214, 0));
			envStart = 1;
		}
		GameObject.Find("pCylinder1").GetComponent<EnvironmentRotation>().enabled = true;
	}

	public void continueFuncDelay()
	{
		Time.timeScale = 1;
		gameOverDialogue.SetActive(false);
		// Time resumes immediately, but the controls and the rooster come back 2 s later through
		// ContinueFunc.
		Invoke("ContinueFunc", 2);
	}

	public void ContinueFunc()
	{
		gameControls.SetActive(true);
		reset();
		rostrCon.Continue();
		GameObject.Find("pCylinder1").GetComponent<EnvironmentRotation>().enabled = true;
	}

	public void MainMenuFunc()
	{
		Application.LoadLevel(0);
	}

	public void ResumeFunc()
	{
		CancelInvoke("pausewait");
		Time.timeScale = 1;
		pauseDailogue.SetActive(false);
		gameControls.SetActive(true);
		pauseB = false;
	}

	public void pausewait()
	{
		Time.timeScale = 0;
	}

	public void overwait()
	{
		Time.timeScale = 0;

		// The save-me option is offered only when the device reports some network reachability.
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			SaveMeButton.SetActive(false);
		}
		else
		{
			SaveMeButton.SetActive(true);
		}
	}

	public void SaveMeUsed()
	{
		if (PlayerPrefs.GetInt("Removeads", 0) == 0)
		{
			AdsManager.Instance.showUnityHeyzap();
		}

		rostrCon.SaveMeUsed();
		Environment.transform.rotation = EnvRotation;
		// Restores the rotation stored at death, then rotates a further -5 degrees about Y before
		// play resumes.
		Environment.transform.Rotate(0, -5, 0);
		gameOverDialogue.SetActive(false);
		gameControls.SetActive(true);
		GameObject.Find("pCylinder1").GetComponent<EnvironmentRotation>().enabled = true;
		reset();
		Time.timeScale = 1;
	}
}
