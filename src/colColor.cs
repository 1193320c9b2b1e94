/*
 * Draws a translucent red unit cube at the object's position in the editor while the object is
 * selected.
 */
using UnityEngine;

public class colColor : MonoBehaviour {

	void OnDrawGizmosSelected()
	{
		Gizmos.color = new Color(1f,0f,0f,0.5F);
		Gizmos.DrawCube(transform.position,new Vector3(1,1,1));
	}
}
