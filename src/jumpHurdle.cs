/*
 * Forwards contacts with "hurdle"-tagged colliders to the player's
 * RoosterController.CollDetectHurdle, but only while the run is not over.
 */
using UnityEngine;

public class jumpHurdle : MonoBehaviour {
	public GameObject player;
	void OnTriggerEnter(Collider col)
	{
		if(!RoosterController.gameOver)
		{
			if(col.transform.CompareTag("hurdle"))
			{
				player.GetComponent<RoosterController>().CollDetectHurdle();
			}
		}
	}
}
