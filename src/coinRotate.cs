/*
 * Same hide-and-respawn behaviour as coinMagnetEffect without the magnet pull: BoxColDis hides the
 * coin's collider and first-child mesh, and 1.5 s later BoxColEn shows them again at the local
 * position recorded in Start.
 */
using UnityEngine;

public class coinRotate : MonoBehaviour {
	private Vector3 coinFirstPos;
	void Start () {

		coinFirstPos = transform.localPosition;;
	}

	public void BoxColDis()
	{
		GetComponent<BoxCollider>().enabled = false;
		gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = false;
		Invoke("BoxColEn",1.5f);

	}

	void BoxColEn()
	{
		transform.localPosition = coinFirstPos;
		GetComponent<BoxCollider>().enabled = true;
		gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
		
	}
}
