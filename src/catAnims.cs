/*
 * Clicking or tapping this object's collider plays the "A_play 0" state on the assigned Animator.
 */
using UnityEngine;

public class catAnims : MonoBehaviour {
	public Animator catAnim;
	void Start () {
	
	}
	
	void Update () {
	
	}

	void OnMouseDown()
	{
		catAnim.Play("A_play 0");
	}
}
