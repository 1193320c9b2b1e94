/*
 * Drives a three-lane runner character: swipes or arrow keys pick a lane, and each frame eases the
 * transform toward the chosen target position. Touching tagged colliders collects coins, starts or
 * ends flight, and starts magnet or shield timers that Update counts down and shows on fill bars.
 * Coins are counted per run and also added to a running total saved in PlayerPrefs. A hurdle hit
 * ends the game unless the shield is up or paredal.oparega is set; Continue and the landTrig
 * trigger set that flag and schedule saiSha to clear it. The static gameOver and platformSelect
 * are shared with other scripts, such as Spawner.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoosterController : MonoBehaviour {

	public GameObject coinParticles;
	public Text coinsTxt;

	public AudioClip coinClip;

	/// <summary>
	/// Coins from this run only; TotalCoins is the saved total, reloaded from PlayerPrefs in Start,
	/// Restart and Continue.
	/// </summary>
	int coins;
	int TotalCoins;

	/// <summary>
	/// Static, so every script reads one flag; Start, Restart and Continue reset it, and the hurdle
	/// handlers set it.
	/// </summary>
	public static bool gameOver = false;
	/// <summary>
	/// Roughly the seconds SmoothDamp takes to reach targetPosition, so lane changes ease in rather
	/// than snap.
	/// </summary>
	public float smoothTime = 2f;

	private Animator anim;
	private AudioSource aud;
	Vector3 targetPosition;
	Vector3 velocity = Vector3.zero;

	/// <summary>
	/// The lane index matches the x of targetPosition: -1 is -2.2, 0 is 0 and 1 is 2.14. Moves go
	/// one step at a time, so it stays within -1..1.
	/// </summary>
	int playerPosInt = 0;
	//0-mid,-1-left,1-right

	public GameObject magnetIndicator;
	public GameObject magnetCanvas;
	public Image magnetBar;
	/// <summary>
	/// Seconds of magnet left; zero means off, and Update clears the magnet visuals every frame
	/// while it stays zero.
	/// </summary>
	float magnetTime;
	public float magnetDuration = 8f;

	public GameObject shieldIndicator;
	public GameObject shieldCanvas;
	public Image shieldBar;
	float shieldTime;
	public float shieldDuration = 8f;

	/// <summary>
	/// True while shieldTime runs; both hurdle handlers skip the death path while it is set.
	/// </summary>
	bool shieldBool;

	public GameObject flyingPowerUpAnim;

	void Start () {
		TotalCoins = PlayerPrefs.GetInt ("TotalCoins", 0);
		platformBackSpeed = 1.5f;
		gameOver = false;
		magnetTime = 0;	
		shieldTime = 0;
		shieldBool = false;
		flying = false;
		aud = GetComponent<AudioSource> ();
		coins = 0;
		playerPosInt = 0;
		anim = GetComponent<Animator> ();
		// Middle lane on the ground; each lane also has its own z value.
		targetPosition = new Vector3 (0, 0, 320.86f);
		oneMOve = false;
		anim.Play ("");
	}

	public void Restart(){
		print ("restarted");
		TotalCoins = PlayerPrefs.GetInt ("TotalCoins", 0);
		platformBackSpeed = 1.5f;
		gameOver = false;
		magnetTime = 0;	
		shieldTime = 0;
		shieldBool = false;
		flying = false;
		coins = 0;
		coinsTxt.text = "" + coins;
		playerPosInt = 0;
		anim.Play ("run");
		targetPosition = new Vector3 (0, 0, 320.86f);
		transform.position = targetPosition;
		oneMOve = false;
	}

	void characterControllerEnable(){
		//runs on End of JumpAnimation
	}

	/// <summary>
	/// Resumes after a death without resetting coins, lane or position, and sets paredal.oparega so
	/// hurdle hits are ignored until saiSha clears it 3 seconds later.
	/// </summary>
	public void Continue(){
		print ("restarted");
		TotalCoins = PlayerPrefs.GetInt ("TotalCoins", 0);
		platformBackSpeed = 1.5f;
		gameOver = false;
		magnetTime = 0;	
		shieldTime = 0;
		shieldBool = false;
		flying = false;
		coinsTxt.text = "" + coins;
		anim.Play ("run");
		oneMOve = false;
		paredal.oparega = true;
		Invoke ("saiSha", 3);
	}

	void RunAfterJump (){
		anim.SetBool ("run",true);
	}

	void Update () {
		// Input and movement run only when the game is not over and the ControlOn pref is 1; a
		// missing pref reads as 0, which disables control.
		if (gameOver==false && PlayerPrefs.GetInt ("ControlOn") == 1) {
			foreach (Touch touch in Input.touches) {
				if (touch.phase == TouchPhase.Began) {
					fp = touch.position;
					lp = touch.position;
				}
				if (touch.phase == TouchPhase.Ended) {
					lp = touch.position;

					// A swipe counts when the finger moves more than 80 pixels sideways and
					// further sideways than vertically; a positive start x minus end x means it
					// moved left. Example: start 500 and end 380 give 120, so the rooster steps
					// one lane left; from the left lane nothing changes.
					if (fp.x - lp.x > 80 && Mathf.Abs (fp.x - lp.x) > Mathf.Abs (fp.y - lp.y)) {
						oneMOve = true;
						if (playerPosInt == 1) {
							if (flying == false) {
								targetPosition = new Vector3 (0, 0, 320.86f);
							} else {
								targetPosition = new Vector3 (0, 6, 320.86f);
							}
							playerPosInt = 0;
						} else if (playerPosInt == 0) {
							if (flying == false) {
								targetPosition = new Vector3 (-2.2f, 0, 319.52f);
							} else {
								targetPosition = new Vector3 (-2.2f, 6, 319.52f);
							}
							playerPosInt = -1;
						}
					} else if (fp.x - lp.x < -80 && Mathf.Abs (fp.x - lp.x) > Mathf.Abs (fp.y - lp.y)) {
						oneMOve = true;
						if (playerPosInt == -1) {
							if (flying == false) {
								targetPosition = new Vector3 (0, 0, 320.86f);
							} else {
								targetPosition = new Vector3 (0, 6, 320.86f);
							}
							playerPosInt = 0;
						} else if (playerPosInt == 0) {
							if (flying == false) {
								targetPosition = new Vector3 (2.14f, 0, 322.17f);
							} else {
								targetPosition = new Vector3 (2.14f, 6, 322.17f);
							}
							playerPosInt = 1;
						}
					} else if ((fp.y - lp.y < -60) && flying == false) {
						//up and jump player
						oneMOve = true;
						// Swiping up again mid-jump restarts the 0.66 second timer that sets run
						// back to true; CancelInvoke keeps only one pending call.
						if (anim.GetCurrentAnimatorStateInfo (0).IsName ("jump")) {
							anim.SetBool ("run", false);
							CancelInvoke ("RunAfterJump");
							Invoke ("RunAfterJump", 0.66f);
						} else {
							anim.Play ("jump");
						}
					}

					oneMOve = false;
				}
			}
		
			if (Input.GetKeyDown (KeyCode.LeftArrow)) {
				if (playerPosInt == 1) {
					if (flying == false) {
						targetPosition = new Vector3 (0, 0, 320.86f);
					} else {
						targetPosition = new Vector3 (0, 6, 320.86f);
					}
					playerPosInt = 0;
				} else if (playerPosInt == 0) {
					if (flying == false) {
						targetPosition = new Vector3 (-2.2f, 0, 319.52f);
					} else {
						targetPosition = new Vector3 (-2.2f, 6, 319.52f);
					}
					playerPosInt = -1;
				} else {
					// Already in the left lane: returning here ends this Update early, so this
					// frame skips the smoothing and timer countdown below.
					return;
				}
			}
			if (Input.GetKeyDown (KeyCode.RightArrow)) {
				if (playerPosInt == -1) {
					if (flying == false) {
						targetPosition = new Vector3 (0, 0, 320.86f);
					} else {
						targetPosition = new Vector3 (0, 6, 320.86f);
					}
					playerPosInt = 0;
				} else if (playerPosInt == 0) {
					if (flying == false) {
						targetPosition = new Vector3 (2.14f, 0, 322.17f);
					} else {
						targetPosition = new Vector3 (2.14f, 6, 322.17f);
					}
					playerPosInt = 1;
				} else {
					return;
				}
			}

			if (Input.GetKeyDown (KeyCode.UpArrow) && flying == false) {
				// Sets the roosterFall component's moveDirection.y to 8 before the jump animation
				// plays.
				GetComponent<roosterFall> ().moveDirection.y = 8;
				if (anim.GetCurrentAnimatorStateInfo (0).IsName ("jump")) {
					anim.SetBool ("run", false);
					CancelInvoke ("RunAfterJump");
					Invoke ("RunAfterJump", 0.66f);
				} else {
					anim.Play ("jump");
					Invoke ("characterControllerEnable", 0.66f);
				}
			}

			if (Input.GetKeyDown (KeyCode.F)) {
				Fly ();
			}
			if (Input.GetKeyDown (KeyCode.L)) {
				Land ();
			}
			// Runs every frame; velocity is passed by reference so SmoothDamp keeps its speed
			// between calls.
			transform.position = Vector3.SmoothDamp (transform.position, targetPosition, ref velocity, smoothTime);
		}
		// The timers sit outside the input block, so they keep counting down after game over.
		// Example: 4 seconds left of 8 fills the bar to 0.5.
		if (magnetTime > 0) {
			magnetTime -= Time.deltaTime;
			magnetBar.fillAmount = magnetTime / magnetDuration;
		} else {
			magnetCanvas.SetActive (false);
			magnetTime = 0;
			magnetIndicator.SetActive (false);
			coinMagnetEffect.magnetActive = false;
		}
		if (shieldTime > 0) {
			shieldTime -= Time.deltaTime;
			shieldBar.fillAmount = shieldTime / shieldDuration;
		} else {
			shieldCanvas.SetActive (false);
			shieldTime = 0;
			shieldIndicator.SetActive (false);
			shieldBool = false;
		}
	}

	private void Fly(){
		flyingPowerUpAnim.SetActive (true);
		anim.SetBool ("fly",true);
		// Turns off roosterFall while airborne; Land turns it back on.
		GetComponent<roosterFall> ().enabled = false;
		anim.Play ("startFly");
		// The flying check stops a second Fly from changing state again; y 6 is the flight height
		// that the lane targets in Update also use.
		if (flying == false) {
			targetPosition = new Vector3 (targetPosition.x, 6, targetPosition.z);
			flying = true;
		}

	}

	private void Land(){
		GetComponent<roosterFall> ().enabled = true;
		flyingPowerUpAnim.SetActive (false);
		anim.SetBool ("fly",false);
		if (flying == true) {
			targetPosition = new Vector3 (targetPosition.x, 0, targetPosition.z);
			flying = false;
		}
	}

	void OnCollisionEnter (Collision col){
		if (col.transform.CompareTag ("hurdle")) {
			if (shieldBool == false) {
				// Death needs both no shield and paredal.oparega false; it also stops the
				// EnvironmentRotation on the object named pCylinder1.
				if (paredal.oparega == false) {
					gameOver = true;
					print ("OnColl");
					anim.SetBool ("Saved",false);
					anim.Play ("death");
					GameObject.Find ("pCylinder1").GetComponent<EnvironmentRotation> ().enabled = false;
					print ("Boom, Game OVer!!!");
				}
			}
		}
	}

	/// <summary>
	/// Same death path as OnCollisionEnter, for callers that detect hurdles themselves.
	/// </summary>
	public void CollDetectHurdle () {
		if (shieldBool == false) {
			if (paredal.oparega == false) {
				gameOver = true;
				print ("CollDet");
				anim.SetBool ("Saved",false);
				anim.Play ("death");
				GameObject.Find ("pCylinder1").GetComponent<EnvironmentRotation> ().enabled = false;
				print ("Boom, Game OVer!!!");
			}
		}
	}
		
	void OnTriggerEnter(Collider col){
		if (col.transform.CompareTag ("coin")) {
			col.transform.GetComponent<coinMagnetEffect> ().BoxColDis ();
			Instantiate (coinParticles,col.transform.position,col.transform.rotation);
			aud.PlayOneShot (coinClip, 1.0f);
			coins++;
			coinsTxt.text = "" + coins;
			TotalCoins++;
			// Each coin writes and saves the total at once, so it survives a quit mid-run.
			PlayerPrefs.SetInt ("TotalCoins",TotalCoins);
			PlayerPrefs.Save ();
		}
		if (col.transform.CompareTag ("flycoin")) {
			col.transform.GetComponent<coinRotate> ().BoxColDis ();
			Fly ();
		}
		if (col.transform.CompareTag ("landTrig")) {
			// Landing gives 2 seconds of hurdle immunity through paredal.oparega, which saiSha
			// clears.
			paredal.oparega = true;
			Invoke ("saiSha", 2);
			Land ();
		}
		if (col.transform.CompareTag ("magnetCoin")) {
			col.transform.GetComponent<coinRotate> ().BoxColDis ();
			coinMagnetEffect.magnetActive = true;
			magnetIndicator.SetActive (true);
			// Picking up another magnet resets the timer to the full duration rather than adding
			// to it.
			magnetTime = magnetDuration;
			magnetCanvas.SetActive (true);
		}
		if (col.transform.CompareTag ("shieldCoin")) {
			col.transform.GetComponent<coinRotate> ().BoxColDis ();
			shieldBool = true;
			shieldIndicator.SetActive (true);
			shieldTime = shieldDuration;
			shieldCanvas.SetActive (true);
		}
	}

	public void SaveMeUsed(){
		anim.SetBool ("Saved",true);
	}
		
	void saiSha(){
		paredal.oparega = false;
	}

	bool flying;

	/// <summary>
	/// Spawner flips this between 0 and 1 to alternate platform prefabs.
	/// </summary>
	public static int platformSelect = 0;

	/// <summary>
	/// Reset to 1.5 on each Start, Restart and Continue.
	/// </summary>
	public static float platformBackSpeed = 0f;

	Vector2 fp; //first press
	Vector2 lp; //last press

	bool oneMOve;
}
