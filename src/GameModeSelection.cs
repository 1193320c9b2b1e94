/*
 * Keeps the respawn pose in statics. Start seeds it from the selected player, checkpoints
 * overwrite it, and Ressurect_Player moves that player back to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameModeSelection : MonoBehaviour {

	private bool IsMainCamera=true;
	public GameObject[] LevelObjects;
	public int sample;
	public bool IsTesting;
	public int TruckTypeSample;
	public bool IsTruckTesting;
	private int CurrentLevel;
	private int VehicleType = 1;
	public GameObject MainCamera,SecondryCamera;
	public Text LevelLabel,CoinsLabel;
	public GameObject[] Players;
	public static Vector3 PlayerPosition;
	public static Quaternion PlayerRotation;
	public GameObject Ressurection;
	void Start () {
		

		// VehicleType counts from 1, so its default of 1 selects Players[0].
		PlayerPosition = Players [(VehicleType - 1)].transform.position;
		PlayerRotation = Players [(VehicleType - 1)].transform.rotation;
	}
		

	public void Ressurect_Player()
	{
		// The body stays kinematic while it is moved one unit above the saved point and turned. It
		// then becomes dynamic again.
		Players [(VehicleType - 1)].GetComponent<Rigidbody>().isKinematic = true;
		Players [(VehicleType - 1)].transform.position = PlayerPosition + new Vector3 (0f, 1f, 0f);
		Players [(VehicleType - 1)].transform.rotation =  PlayerRotation;
		Players [(VehicleType - 1)].GetComponent<Rigidbody>().isKinematic = false;
	}

}
