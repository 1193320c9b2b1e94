using UnityEngine;

/// <summary>
/// Sits on the world cylinder, pCylinder1: while enabled it turns it about Y at
/// RoosterController.platformBackSpeed degrees per second.
/// </summary>
public class EnvironmentRotation : MonoBehaviour {

	void Update () {
		transform.Rotate (0, RoosterController.platformBackSpeed * Time.deltaTime, 0);
	}
}
