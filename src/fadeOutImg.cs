/*
 * Turns on the assigned fadeOut object once when the scene starts.
 */
using UnityEngine;

public class fadeOutImg : MonoBehaviour {
	public GameObject fadeOut;
	void Start () {
		fadeOut.SetActive(true);
	}
	
	void Update () {
	
	}
}
