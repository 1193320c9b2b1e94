/*
 * Controls a three-lane runner. Swipes in FixedUpdate or arrow keys in Update move a lane index
 * between -1 and 1 and set a target at x -3, 0 or 3, which the body approaches through SmoothDamp
 * each physics step. Height is 50 on the ground and 60 while flying; Fly and Land switch between
 * them, and Fly also spawns lane-matched coin prefabs. Trigger pickups add coins or start magnet
 * and shield timers, which Update counts down to drive fill bars and clear the shared flags. A
 * hurdle collision without a shield sets the static gameOver flag.
 */
using UnityEngine;
using UnityEngine.UI;
public class roosterControllerBackup : MonoBehaviour
{
	/// <summary>
	/// Static, so other components can read it without a reference.
	/// </summary>
	public static bool gameOver=false;
	public GameObject[] firtPlatform;
	public GameObject coinParticles;
	public Text coinsTxt;
	public AudioClip coinClip;
	int coins;
	public GameObject upCoinsRS;
	public GameObject upCoinsMS;
	public GameObject upCoinsLS;
	Animator anim;
	AudioSource aud;
	Vector3 targetPosition;
	
	public float smoothTime = 2f;
	
	Vector3 velocity = Vector3.zero;
	int playerPosInt;

	public GameObject magnetIndicator;
	public GameObject magnetCanvas;
	public Image magnetBar;
	float magnetTime;
	public float magnetDuration = 8f;

	public GameObject shieldIndicator;
	public GameObject shieldCanvas;
	public Image shieldBar;
	float shieldTime;
	bool shieldBool;
	public float shieldDuration = 8f;

	public GameObject flyingPowerUpAnim;
	Vector2 fp;
	Vector2 lp;
	bool flying;

	/// <summary>
	/// Static, so it survives scene reloads; each Start flips it between 0 and 1 to alternate the
	/// first platform prefab.
	/// </summary>
	public static int platformSelect;
	public static float platformBackSpeed;
	/// <summary>
	/// Latches after one swipe so a single touch makes only one move; it is cleared when the touch
	/// ends.
	/// </summary>
	bool oneMOve;
	/// <summary>
	/// Spawns one of the two first-platform prefabs, then resets speed to 8, the power-up timers,
	/// the coin count and the lane to the middle.
	/// </summary>
	void Start()
	{		if(platformSelect==0)
		{
			platformSelect=1;
			Instantiate(firtPlatform[0],firtPlatform[0].transform.position,firtPlatform[0].transform.rotation);
		}else
		{
			platformSelect=0;
			Instantiate(firtPlatform[1],firtPlatform[1].transform.position,firtPlatform[1].transform.rotation);
		}

		platformBackSpeed=8;
		gameOver=false;
		magnetTime = 0;
		shieldTime = 0;
		shieldBool = false;
		flying = false;
		aud=GetComponent<AudioSource>();
		coins=0;
		playerPosInt=0;
		anim=GetComponent<Animator>();
		// Starting target: middle lane at ground height 50, z -500.
		targetPosition= new Vector3(0,50,-500);
		oneMOve = false;
	}

	void FixedUpdate()
	{

		if(!gameOver)
		{


			// The touch start fp and current point lp are compared, and a horizontal gap over 30
			// pixels is checked before the upward one; for example, fp.x 400 and lp.x 360 give 40
			// > 30, a left swipe.
			foreach(Touch touch in Input.touches)
			{
				if(touch.phase == TouchPhase.Began)
				{
					fp=touch.position;
					lp=touch.position;
				}
				else if(touch.phase == TouchPhase.Moved && oneMOve == false)
				{
					lp = touch.position;

					if(fp.x-lp.x >30)//Left Swipe
					{
						oneMOve = true;
						if(playerPosInt==1)
						{
							if(!flying)
								targetPosition= new Vector3(0,50,-500);
							else
								targetPosition= new Vector3(0,60,-500);
							playerPosInt=0;
						}
						else if(playerPosInt==0)
						{
							if(!flying)
								targetPosition= new Vector3(-3,50,-500);
							else
								targetPosition= new Vector3(-3,60,-500);
							playerPosInt=-1;
						}
						else
						{
							// In the leftmost lane this return ends FixedUpdate, so the SmoothDamp
							// step below is skipped for that step.
							return;
						}
					}
					else if(fp.x-lp.x <-30) //Right Swipe
					{
						oneMOve = true;
						if(playerPosInt==-1)
						{
							if(!flying)
								targetPosition= new Vector3(0,50,-500);
							else
								targetPosition= new Vector3(0,60,-500);
							playerPosInt=0;
						}
						else if(playerPosInt==0)
						{
							if(!flying)
								targetPosition= new Vector3(3,50,-500);
							else
								targetPosition= new Vector3(3,60,-500);
							playerPosInt=1;
						}
						else
						{
							return;
						}
					}
					else if(fp.y-lp.y < -30 && !flying) //Jump
					{ 
						oneMOve = true;
						anim.Play("jump");
					}
				}
				else if(touch.phase == TouchPhase.Ended)
				{
					oneMOve = false;
				}
			}
		}


		// SmoothDamp with smoothTime 2 eases toward the target, carrying velocity between steps.
		transform.position = Vector3.SmoothDamp(transform.position, targetPosition, ref velocity, smoothTime);


		return;

	}

	void Update()
	{

		// Keyboard equivalents: Left and Right step one lane, Up jumps, and F and L fly and land.
		// None of these checks gameOver.
		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			if(playerPosInt==1)
			{
				if(!flying)
					targetPosition= new Vector3(0,50,-500);
				else
					targetPosition= new Vector3(0,60,-500);
				playerPosInt=0;
			}
			else if(playerPosInt==0)
			{
				if(!flying)
					targetPosition= new Vector3(-3,50,-500);
				else
					targetPosition= new Vector3(-3,60,-500);
				playerPosInt=-1;
			}
			else
			{
				// At the left edge this returns from Update, so the power-up countdowns below also
				// skip that frame.
				return;
			}
		}
		
		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			if(playerPosInt==-1)
			{
				if(!flying)
					targetPosition= new Vector3(0,50,-500);
				else
					targetPosition= new Vector3(0,60,-500);
				playerPosInt=0;
			}
			else if(playerPosInt==0)
			{
				if(!flying)
					targetPosition= new Vector3(3,50,-500);
				else
					targetPosition= new Vector3(3,60,-500);
				playerPosInt=1;
			}
			else
			{
				return;
			}
		}

		if(Input.GetKeyDown(KeyCode.UpArrow) && !flying)
		{
			anim.Play("jump");
		}

		if(Input.GetKeyDown(KeyCode.F))
		{
			Fly();
		}

		if(Input.GetKeyDown(KeyCode.L))
		{
			Land();
		}

		// magnetTime counts down from magnetDuration and fillAmount shows the fraction left; for
		// example, 4 s of 8 gives 0.5. Once it reaches 0, every frame hides the magnet UI and
		// clears coinMagnetEffect.magnetActive.
		if(magnetTime>0)
		{
			magnetTime -= Time.deltaTime;
			magnetBar.fillAmount = magnetTime / magnetDuration;
		}else
		{
			magnetCanvas.SetActive(false);
			magnetTime = 0;
			magnetIndicator.SetActive(false);
			coinMagnetEffect.magnetActive = false;
		}


		// The shield timer works the same way and clears shieldBool, which makes hurdles deadly
		// again.
		if(shieldTime>0)
		{
			shieldTime -= Time.deltaTime;
			shieldBar.fillAmount = shieldTime / shieldDuration;
		}else
		{
			shieldCanvas.SetActive(false);
			shieldTime = 0;
			shieldIndicator.SetActive(false);
			shieldBool = false;	
		}
	}

	void Fly()
	{
		flyingPowerUpAnim.SetActive(true);
		anim.SetBool("fly",true);
		anim.Play("startFly");
		// Lane 0 spawns the middle coin prefab, lane 1 the right one, and any other value (-1) the
		// left one, each at its prefab's own position.
		if(playerPosInt==0)
		{
			Instantiate(upCoinsMS,upCoinsMS.transform.position,upCoinsMS.transform.rotation);
		}else if(playerPosInt==1)
		{
			Instantiate(upCoinsRS,upCoinsRS.transform.position,upCoinsRS.transform.rotation);

		}else
		{
			Instantiate(upCoinsLS,upCoinsLS.transform.position,upCoinsLS.transform.rotation);
		}
		
		// Height is raised only when not already flying, but the coins above are spawned on every
		// call.
		if(!flying)
		{
			targetPosition=new Vector3(targetPosition.x,60,-500);
			flying=true;
		}
	}


	void Land()
	{
		flyingPowerUpAnim.SetActive(false);

		anim.SetBool("fly",false);
		if(flying)
		{
			targetPosition=new Vector3(targetPosition.x,50,-500);
			flying=false;
		}
	}

	void OnCollisionEnter (Collision col)
	{

		// While the shield is up, hurdle collisions are ignored.
		if(col.transform.CompareTag("hurdle") && !shieldBool)
		{
			gameOver=true;
			anim.Play("death");
			print("Boom, Game OVer!!!");
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if(col.transform.CompareTag("coin"))
		{
			Instantiate(coinParticles,col.transform.position,col.transform.rotation);
			aud.PlayOneShot(coinClip,1);
			coins+=1;
			coinsTxt.text=""+coins;
			Destroy(col.transform.gameObject);
		}
		if(col.transform.CompareTag("flycoin"))
		{
			Fly();
		}
		
		// landTrig starts the paredal blink and disables the first BoxCollider on this object or
		// its children for 2 s; saiSha then re-enables it and stops the blink.
		if(col.transform.CompareTag("landTrig"))
		{
			paredal.oparega=true;
			GetComponentInChildren<BoxCollider>().enabled=false;
			Invoke("saiSha",2);
			Land();
		}

		if(col.transform.CompareTag("magnetCoin"))
		{
			coinMagnetEffect.magnetActive = true;
			magnetIndicator.SetActive(true);
			// Another magnet pickup restarts the timer at full duration instead of adding to it.
			magnetTime = magnetDuration;
			magnetCanvas.SetActive(true);
			
		}
		if(col.transform.CompareTag("shieldCoin"))
		{
			shieldBool = true;
			shieldIndicator.SetActive(true);
			shieldTime = shieldDuration;
			shieldCanvas.SetActive(true);

		}

	}

	void saiSha()
	{
		GetComponentInChildren<BoxCollider>().enabled=true;
		paredal.oparega=false;
	}

}
