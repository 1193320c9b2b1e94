/*
 * Shows the first child of each object tagged "Parts" while that object is inside this trigger
 * volume, and hides the child again when it leaves.
 */
using UnityEngine;

public class TriggerAcDeActive : MonoBehaviour
{
	void Start()
	{
	}

	void Update()
	{
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.transform.CompareTag("Parts"))
		{
			col.gameObject.transform.GetChild(0).gameObject.SetActive(true);
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.transform.CompareTag("Parts"))
		{
			col.gameObject.transform.GetChild(0).gameObject.SetActive(false);
		}
	}
}
