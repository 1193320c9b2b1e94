/*
 * The first time an object whose tag contains "Player" enters this trigger, it plays the parent's
 * sound, saves the player's pose as the respawn point, shows the canvas message and deactivates
 * itself.
 */
using UnityEngine;

public class CheckPointScript : MonoBehaviour {

	bool Reached;
	GameObject MainCanvas;
	// Use this for initialization
	void Start () {
		// The object named "RCCCanvas" is looked up once here, so it must exist when Start runs.
		MainCanvas = GameObject.Find ("RCCCanvas");
		Reached = false;
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag.Contains ("Player") && !Reached) {
			transform.parent.GetComponent<AudioSource> ().Play ();
			Reached = true;
			GameModeSelection.PlayerPosition = col.gameObject.transform.position;
			GameModeSelection.PlayerRotation = col.gameObject.transform.rotation;
			MainCanvas.GetComponent<CanvasController> ().ShowCheckPointMsg ();
			gameObject.SetActive (false);
		}

		
	}


}
