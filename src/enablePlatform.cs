/*
 * Activates the assigned EnvPart2 object when something tagged "Player" enters this trigger;
 * nothing here turns it off again.
 */
using UnityEngine;

public class enablePlatform : MonoBehaviour {
	public GameObject EnvPart2;
	void Start () {
	
	}
	
	void Update () {
	
	}

	void  OnTriggerEnter (Collider col)
	{
		if(col.transform.tag=="Player")
		{
			EnvPart2.SetActive(true);
		}
	}
}
