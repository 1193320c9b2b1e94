using UnityEngine;

public class Spawner : MonoBehaviour {
	//Platform variables
	public GameObject[] platform;
	//2 platform 1 will get activated 
	//platformSelect in roosterController changes after each spawn so
	//dont worry after 0, dont get repetition after 1
	//[0] is small platform
	//[1] is larger platform
	public GameObject[] SecondPlatform;

	/// <summary>
	/// Chooses between the platform and SecondPlatform arrays.
	/// </summary>
	bool secondPlatform;

	// Use this for initialization
	void Start (){
		secondPlatform = true;
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider col){
		if (col.transform.CompareTag ("platform")) {
			if (secondPlatform == false) {
				//not spawned second platform
				secondPlatform = true;
				//spawn two different platforms
				if (RoosterController.platformSelect == 0) {
					RoosterController.platformSelect = 1;
					// Spawns at the prefab's own stored position and rotation, so the prefab's
					// placement decides where the piece appears.
					Instantiate (platform [0],platform [0].transform.position,platform [0].transform.rotation);
				} else {
					RoosterController.platformSelect = 0;
					Instantiate (platform [1],platform [1].transform.position,platform [1].transform.rotation);
				}
			} else {
				//already spawned second platform
				//spawn new platform
				secondPlatform = false;
				if (RoosterController.platformSelect == 0) {
					RoosterController.platformSelect = 1;
					Instantiate (SecondPlatform [0],SecondPlatform [0].transform.position,SecondPlatform [0].transform.rotation);
				} else {
					RoosterController.platformSelect = 0;
					Instantiate (SecondPlatform [1],SecondPlatform [1].transform.position,SecondPlatform [1].transform.rotation);
				}
			}
		}
	}
}
