/*
 * At start, moves the object to one of the pos transforms picked at random; the int Random.Range
 * excludes its upper bound, so the index stays in range.
 */
using UnityEngine;

public class randomPos : MonoBehaviour {
	public Transform[] pos;
	void Start () {
		int x =Random.Range(0,pos.Length);
		transform.position=pos[x].transform.position;
	}
	
	void Update () {
	
	}
}
