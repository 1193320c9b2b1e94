/*
 * Drives the in-game UI by pausing and freezing time, ending play and after three seconds possibly
 * showing an ad, and showing a checkpoint message for three seconds. Ads appear only while the
 * "Removeads" preference is 0, which is also its value when unset. GamePlayEnabled and IsFailed
 * are public statics that SaveMeUsed resets when play resumes.
 */
using UnityEngine;

public class CanvasController : MonoBehaviour {

	public GameObject CheckPointMsg;
	public static bool GamePlayEnabled;
	public static bool IsFailed;


	void Start()
	{
		CheckPointMsg.SetActive (false);
	}
	// Update is called once per frame
	void Update () {

	}

	public void OnPause()
	{
		CheckVideoOnPause ();
		// A timeScale of 0 freezes physics and time-scaled updates until SaveMeUsed sets it back
		// to 1.
		Time.timeScale = 0f;
	}

	void CheckVideoOnPause()
	{
		if(PlayerPrefs.GetInt("Removeads",0) == 0)
		{
			AdsManager.Instance.showHeyzapUnity ();
		}
	}


	public void OnGameOver()
	{
		GamePlayEnabled = false;
		PlayerPrefs.Save ();
		// Invoke finds the method by its name string, so renaming ShowGameOverDialogue breaks this
		// call without a compile error.
		Invoke ("ShowGameOverDialogue", 3f);
	}

	public void ShowGameOverDialogue()
	{
		CheckVideoOnGameOver ();
	}

	void CheckVideoOnGameOver()
	{
		if(PlayerPrefs.GetInt("Removeads",0) == 0)
		{
			AdsManager.Instance.showUnityHeyzap ();
		}
	}

	public void SaveMeUsed()
	{
		Time.timeScale = 1f;
		if(PlayerPrefs.GetInt("Removeads",0) == 0)
		{
			AdsManager.Instance.showHeyzapUnity ();
		}
	
		GamePlayEnabled = true;
		IsFailed = false;
		// Audio resumes only when "sound" is exactly 1, and a missing key reads as 0.
		if(PlayerPrefs.GetInt("sound") == 1)
			AudioListener.pause = false;

	}

	public void ShowCheckPointMsg()
	{
		CheckPointMsg.SetActive (true);
		Invoke ("HideCheckPointMsg", 3f);
	}

	public void HideCheckPointMsg(){
		CheckPointMsg.SetActive (false);
	}

}
