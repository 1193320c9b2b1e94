/*
 * Moves a CharacterController with a simple fall. While not grounded, the downward velocity grows
 * by 0.05 per second each frame, and it resets to 0 when grounded. Up sets the vertical speed to
 * 20 for one frame, and the motion vector is doubled and scaled by deltaTime before Move.
 */
using UnityEngine;

public class roosterFall : MonoBehaviour {
	Vector3 slopeDownTargetPosition;
	public Vector3 moveDirection;
	float fallvelocity;
	bool isGrounded;
	float myAng;
	CharacterController cc;
	public float DistanceToGround = 0.1F;
	void Start () 
	{
		moveDirection=	Vector3.zero;
		cc=GetComponent<CharacterController>();
	}
	
	void Update () 
	{

		isGrounded = GroundChecking();

		if(!isGrounded)
		{
			fallvelocity-=0.05f *Time.deltaTime;
		}
		else
			fallvelocity = 0;

		moveDirection.y = fallvelocity;

		if(Input.GetKeyDown(KeyCode.UpArrow))
		{
			// Only the frame the key goes down gets y 20; on the next frame y is replaced by
			// fallvelocity again.
			moveDirection.y=20;

		}

		cc.Move(moveDirection*2 *Time.deltaTime);

	}

	/// <summary>
	/// Grounded when the controller reports it, or when a downward ray from the collider's bounds
	/// centre hits within DistanceToGround plus 0.1 (0.2 by default); with no collider it returns
	/// false.
	/// </summary>
	public bool GroundChecking()
	{
		if (GetComponent<Collider> ())
		{
			if (cc.isGrounded)
			{
				return true;
			}
			else 
			{
				RaycastHit hit;
				if (Physics.Raycast (GetComponent<Collider> ().bounds.center, -Vector3.up, out hit,DistanceToGround+0.1F)) 
				{
					return true;	
				}
			}
		}
		return false;

	}


}
