/*
 * Makes a coin hide and later reappear, and glide toward the object tagged "Magnet" while the
 * shared magnetActive flag is set and it is within 6 units.
 */
using UnityEngine;

public class coinMagnetEffect : MonoBehaviour {
	public GameObject magnet;
	public static bool magnetActive;
	Vector3 velocity = Vector3.zero;
	private float smoothTime = 0.2f;
	private Vector3 coinFirstPos;
	void Start () {
		coinFirstPos = transform.localPosition;
		magnet = GameObject.FindGameObjectWithTag("Magnet").transform.gameObject;

	}

	/// <summary>
	/// Disables the collider and the first child's renderer; 1.5 s later BoxColEn restores both and
	/// puts the coin back at its starting local position, ready to be collected again.
	/// </summary>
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
	void Update () {
		// Only coins within 6 world units follow the magnet; SmoothDamp with 0.2 s carries its
		// velocity between frames.
		if (magnetActive && !RoosterController.gameOver && Vector3.Distance(this.transform.position, magnet.transform.position) <= 6)
		{
			this.transform.position = Vector3.SmoothDamp(this.transform.position, magnet.transform.position, ref velocity, smoothTime);
		}
	}
}
