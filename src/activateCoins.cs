/*
 * ChildActivate re-enables every grandchild of this object; direct children and deeper levels are
 * left as they are.
 */
using UnityEngine;

public class activateCoins : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}

	public void ChildActivate()
	{
		foreach (Transform child in transform)
		{

			foreach (Transform go in child)
			{
				
				go.gameObject.SetActive (true);
			}
		}
	}
}
