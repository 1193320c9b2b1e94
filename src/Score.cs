/*
 * Accumulates the run score at 2 points per second times the current level, mirrors it into the
 * in-game and game-over texts, and saves a new high score as soon as it is passed. Each time the
 * score exceeds levelScore, the level rises up to maxLevels, the threshold doubles and
 * RoosterController.platformBackSpeed grows by speedInc.
 */
using UnityEngine;
using UnityEngine.UI;
public class Score : MonoBehaviour
{
	public float speedInc;
	private float score;
	public Text scoreTxt;
	public Text GO_score;
	public Text HighScoreTxt;
	private int HighScore;
	private int maxLevels = 10;
	private int Level = 1;
	private float levelScore;
	public Text YourScore;

	void Start()
	{
		restart();
	}
	public void restart()
	{
		Level = 1;
		levelScore = 50;
		score = 0;
		HighScore = PlayerPrefs.GetInt("HighScore", 0);
	}

	void Update()
	{
		if (!RoosterController.gameOver)
		{
			// For example, at level 3 a 0.5 s frame adds 3 points.
			score += (Time.deltaTime * 2) * Level;
			scoreTxt.text = ((int)score).ToString();
			GO_score.text = ((int)score).ToString();

			if ((int)score > HighScore)
			{
				HighScore = (int)score;
				HighScoreTxt.gameObject.SetActive(true);
				PlayerPrefs.SetInt("HighScore", HighScore);
				PlayerPrefs.Save();
			}

			if (score > levelScore)
			{
				print("level " + Level + " cleared");
				LevelUp();
			}
		}
		else
		{
			YourScore.text = ((int)score).ToString();
		}
	}

	void LevelUp()
	{
		// At level 10 this returns before raising the threshold, so it is called every later frame
		// but changes nothing.
		if (Level == maxLevels)
		{
			return;
		}
		// Thresholds run 50, 100, 200 and so on; crossing 50 moves level 1 to 2 and sets the next
		// threshold to 100.
		levelScore *= 2;
		Level++;

		RoosterController.platformBackSpeed += speedInc;
	}
}
