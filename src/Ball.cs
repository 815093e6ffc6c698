/*
 * Drives a golf ball under one of two controllers, chosen by PlayerPrefs "env": 1 uses
 * GameController, 2 uses GameController2. Each unpaused frame, Update finds its helpers by tag,
 * copies guiHold, and turns toward the "flag". It pushes a sideways wind force while a shot is in
 * flight and starts the addForce coroutine when hitDone is set. Speed above 2.5 marks a shot in
 * flight. When speed drops back, the ball is stopped, the controller is told it is stationary, and
 * checkSpeed clears betShot 1.2 s later. Hole, water and out-of-bounds contacts set flags and
 * per-hole counters on the active controller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Ball : MonoBehaviour
{
	/// <summary>
	/// The shot is pushed opposite to this vector, scaled by forceCo and the club multipliers in
	/// addForce.
	/// </summary>
	public Vector3 cam_forward;

	/// <summary>
	/// Wind pushes along plus or minus this vector, scaled by forceCo·0.01.
	/// </summary>
	public Vector3 cam_left;

	private float startpos;

	private float startTime;

	private float endpos;

	private float endTime;

	private float iPositionX;

	private float iPositionY;

	private float fPositionX;

	private float fPositionY;

	/// <summary>
	/// Set once speed exceeds 2.5. Cleared by checkSpeed or when the ball enters the hole. AutoAim
	/// reads it to choose where to look.
	/// </summary>
	public bool betShot;

	public GameController GCObj;

	public GameController2 GCObj2;

	public bool hitDone;

	/// <summary>
	/// Shot strength. addForce raises any value below 30 to 30 and marks the shot as badShot.
	/// </summary>
	public float forceCo;

	public int rotCounter;

	public float camTop;

	public float camDown;

	public GameObject indi;

	public GameObject splash;

	public bool isWet;

	public bool outBound;

	public Vector3 lastPos;

	public Animator anim;

	public AudioClip hitSound;

	/// <summary>
	/// Cleared after the first hole contact so the hole branch runs only once.
	/// </summary>
	public bool colTrig;

	public bool leftRight;

	public bool guiHold;

	public bool badShot;

	public bool ballMove;

	/// <summary>
	/// Read from PlayerPrefs in Start. Only the values 1 and 2 select a controller; with any other
	/// value no controller is fetched.
	/// </summary>
	public int env;

	private AudioSource asource;

	private Rigidbody rb;

	public Ball()
	{
		colTrig = true;
		leftRight = true;
	}

	public virtual void Start()
	{
		// Both components are looked up by type-name string.
		asource = (AudioSource)GetComponent("AudioSource");
		rb = (Rigidbody)GetComponent("Rigidbody");
		isWet = false;
		outBound = false;
		env = PlayerPrefs.GetInt("env");
	}

	public virtual void Update()
	{
		if (Time.timeScale != 0)
		{
			if (anim == null)
			{
				anim = (Animator)GameObject.FindWithTag("Player").GetComponent(typeof(Animator));
			}
			if (indi == null)
			{
				indi = GameObject.FindWithTag("PPP");
			}
			// Only the controller matching env is fetched, so the other field stays null.
			if (env == 1 && GCObj == null)
			{
				GCObj = (GameController)GameObject.FindWithTag("GC").GetComponent(typeof(GameController));
			}
			if (env == 2 && GCObj2 == null)
			{
				GCObj2 = (GameController2)GameObject.FindWithTag("GC").GetComponent(typeof(GameController2));
			}
			if (env == 1)
			{
				guiHold = GCObj.guiHold;
			}
			if (env == 2)
			{
				guiHold = GCObj2.guiHold;
			}
			// The ball turns toward the flag every frame. This does not change the rigidbody's
			// velocity.
			transform.LookAt(GameObject.FindWithTag("flag").transform.position);
			// With windLeft true the force is along −cam_left, otherwise along +cam_left. For
			// example, forceCo 50 and cam_left (1,0,0) with windLeft give (−0.5,0,0) each frame.
			if (betShot && leftRight)
			{
				if (env == 1 && GCObj.windLeft)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_left.x * 0.01f, 0f, -forceCo * cam_left.z * 0.01f);
				}
				if (env == 1 && !GCObj.windLeft)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * -cam_left.x * 0.01f, 0f, -forceCo * -cam_left.z * 0.01f);
				}
				if (env == 2 && GCObj2.windLeft)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_left.x * 0.01f, 0f, -forceCo * cam_left.z * 0.01f);
				}
				if (env == 2 && !GCObj2.windLeft)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * -cam_left.x * 0.01f, 0f, -forceCo * -cam_left.z * 0.01f);
				}
			}
			// hitDone is consumed here, so each time it is set produces exactly one launch.
			// lastPos records the spot the shot left from.
			if (hitDone)
			{
				lastPos = transform.position;
				StartCoroutine(addForce());
				hitDone = false;
			}
			// 2.5 is the speed threshold both for starting and for ending a shot in flight.
			if (GetComponent<Rigidbody>().velocity.magnitude > 2.5f)
			{
				betShot = true;
				ballMove = true;
				if (env == 1)
				{
					GCObj.stationary = false;
				}
				if (env == 2)
				{
					GCObj2.stationary = false;
				}
			}
			// Stops the ball outright once it slows. Because betShot stays true until checkSpeed
			// finishes, this block runs again every frame for about 1.2 s, starting another
			// checkSpeed each time.
			if (env == 1 && betShot && GetComponent<Rigidbody>().velocity.magnitude <= 2.5f)
			{
				GetComponent<Rigidbody>().velocity = Vector3.zero;
				GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
				StartCoroutine(checkSpeed());
				ballMove = false;
				if (PlayerPrefs.GetInt("env") == 1)
				{
					GCObj.stationary = true;
				}
				if (PlayerPrefs.GetInt("env") == 2)
				{
					GCObj2.stationary = true;
				}
				// The player reset is requested only if the ball is neither wet nor out of bounds.
				// Labels are posted only if, in addition, the shot was not clamped as badShot.
				if (!isWet && !outBound)
				{
					if (PlayerPrefs.GetInt("env") == 1)
					{
						GCObj.resetPlayer = true;
						if (!badShot)
						{
							GCObj.postLabels = true;
						}
					}
					if (PlayerPrefs.GetInt("env") == 2)
					{
						GCObj2.resetPlayer = true;
						if (!badShot)
						{
							GCObj2.postLabels = true;
						}
					}
				}
			}
			// Same stop sequence as above for env 2.
			if (env == 2 && betShot && GetComponent<Rigidbody>().velocity.magnitude <= 2.5f)
			{
				GetComponent<Rigidbody>().velocity = Vector3.zero;
				GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
				StartCoroutine(checkSpeed());
				ballMove = false;
				if (env == 1)
				{
					GCObj.stationary = true;
				}
				if (env == 2)
				{
					GCObj2.stationary = true;
				}
				if (!isWet && !outBound)
				{
					if (env == 1)
					{
						GCObj.resetPlayer = true;
						if (!badShot)
						{
							GCObj.postLabels = true;
						}
					}
					if (env == 2)
					{
						GCObj2.resetPlayer = true;
						if (!badShot)
						{
							GCObj2.postLabels = true;
						}
					}
				}
			}
			// The indicator's first child renderer is hidden during motion, a penalty state, a
			// reset or while indiStat is false. If neither condition matches, for example at rest
			// with isRO true, the renderer keeps its current state.
			if (env == 1)
			{
				if (betShot || isWet || outBound || GCObj.resetBool || ballMove || !GCObj.indiStat)
				{
					indi.transform.GetChild(0).GetComponent<Renderer>().enabled = false;
				}
				if (!betShot && !isWet && !outBound && !GCObj.resetBool && !GCObj.isRO && !GCObj.ROTrig && !GCObj.ROTrig2 && GCObj.indiStat)
				{
					indi.transform.GetChild(0).GetComponent<Renderer>().enabled = true;
				}
			}
			if (env == 2)
			{
				if (betShot || isWet || outBound || GCObj2.resetBool || ballMove || !GCObj2.indiStat)
				{
					indi.transform.GetChild(0).GetComponent<Renderer>().enabled = false;
				}
				if (!betShot && !isWet && !outBound && !GCObj2.resetBool && !GCObj2.isRO && !GCObj2.ROTrig && !GCObj2.ROTrig2 && GCObj2.indiStat)
				{
					indi.transform.GetChild(0).GetComponent<Renderer>().enabled = true;
				}
			}
		}
	}

	/// <summary>
	/// Unity runs a collision message that returns IEnumerator as a coroutine, which allows the
	/// wait below.
	/// </summary>
	public virtual IEnumerator OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag.Equals("hole") && colTrig)
		{
			Debug.Log("Hole!!");
			gameObject.GetComponent<Renderer>().enabled = false;
			betShot = false;
			if (env == 1)
			{
				GCObj.ROTrig = true;
			}
			if (env == 2)
			{
				GCObj2.ROTrig = true;
			}
			colTrig = false;
		}
		// Hole numbers are 1-based in the counter index. For example, hole 3 increments
		// drCount[2].
		if (other.gameObject.tag.Equals("water"))
		{
			UnityEngine.Object.Instantiate(splash, gameObject.transform.position, Quaternion.identity);
			StartCoroutine(DestroySplash());
			if (env == 1)
			{
				GameController.drCount[GCObj.hole - 1]++;
			}
			if (env == 2)
			{
				GameController2.drCount[GCObj2.hole - 1]++;
			}
			isWet = true;
			Debug.Log("Water mei ball");
			// Making the body kinematic freezes the ball where it hit the water.
			gameObject.GetComponent<Rigidbody>().isKinematic = true;
			GetComponent<Renderer>().enabled = false;
			if (env == 1)
			{
				GameController.drowned = true;
			}
			if (env == 2)
			{
				GameController2.drowned = true;
			}
			yield return new WaitForSeconds(1f);
			// Random.Range with ints excludes the upper bound, so this yields 1 or 2, each with
			// even chance.
			if (UnityEngine.Random.Range(1, 3) == 1)
			{
				anim.SetBool("badShot", true);
			}
			else
			{
				anim.SetBool("badShot1", true);
			}
		}
	}

	/// <summary>
	/// Mirrors the water branch for the "oob" trigger, but picks the animation immediately with no
	/// delay.
	/// </summary>
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag.Equals("oob"))
		{
			if (env == 1)
			{
				GameController.OOBCount[GCObj.hole - 1]++;
			}
			if (env == 2)
			{
				GameController2.OOBCount[GCObj2.hole - 1]++;
			}
			outBound = true;
			Debug.Log("out of bounds");
			gameObject.GetComponent<Rigidbody>().isKinematic = true;
			GetComponent<Renderer>().enabled = false;
			if (env == 1)
			{
				GameController.OOB = true;
			}
			if (env == 2)
			{
				GameController2.OOB = true;
			}
			if (UnityEngine.Random.Range(1, 3) == 1)
			{
				anim.SetBool("badShot", true);
			}
			else
			{
				anim.SetBool("badShot1", true);
			}
		}
	}

	/// <summary>
	/// Makes the ball dynamic again and plays the hit sound unless PlayerPrefs "soundOff" is
	/// nonzero. Force is applied only when stickPow exactly equals one of the listed values;
	/// hitKind 1 adds horizontal and upward pushes, hitKind 2 horizontal only. For example, forceCo
	/// 40, stickPow 250 and cam_forward (0,0,1) give (0,0,−400) and (0,280,0). The animator reset
	/// flags go on after 1 s and off 2 s later.
	/// </summary>
	public virtual IEnumerator addForce()
	{
		GetComponent<Rigidbody>().isKinematic = false;
		badShot = false;
		ballMove = true;
		if (PlayerPrefs.GetInt("soundOff") == 0)
		{
			asource.PlayOneShot(hitSound, 2f);
		}
		Debug.Log("Force : " + forceCo);
		// For example, forceCo 12 becomes 30 and the shot is flagged as badShot.
		if (forceCo < 30f)
		{
			forceCo = 30f;
			badShot = true;
		}
		Debug.Log("Force : " + forceCo);
		gameObject.GetComponent<Rigidbody>().useGravity = true;
		if (env == 1)
		{
			GCObj.indiStat = false;
			if (GCObj.hitKind == 1)
			{
				if (GCObj.stickPow == 228)
				{
					rb.AddForce(-forceCo * cam_forward.x * 9f, 0f, -forceCo * cam_forward.z * 9f);
					rb.AddForce(0f, forceCo * 7f, 0f);
				}
				if (GCObj.stickPow == 250)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_forward.x * 10f, 0f, -forceCo * cam_forward.z * 10f);
					GetComponent<Rigidbody>().AddForce(0f, forceCo * 7f, 0f);
				}
				if (GCObj.stickPow == 274)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_forward.x * 11f, 0f, -forceCo * cam_forward.z * 11f);
					GetComponent<Rigidbody>().AddForce(0f, forceCo * 7f, 0f);
				}
				if (GCObj.stickPow == 142)
				{
					// The lower stickPow values use different x and z multipliers, 3 against 4, so
					// the push is not simply a scaled cam_forward.
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_forward.x * 3f, 0f, -forceCo * cam_forward.z * 4f);
					GetComponent<Rigidbody>().AddForce(0f, forceCo * 3f, 0f);
				}
				if (GCObj.stickPow == 170)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_forward.x * 3.5f, 0f, -forceCo * cam_forward.z * 5f);
					GetComponent<Rigidbody>().AddForce(0f, forceCo * 3f, 0f);
				}
				if (GCObj.stickPow == 195)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_forward.x * 4f, 0f, -forceCo * cam_forward.z * 6f);
					GetComponent<Rigidbody>().AddForce(0f, forceCo * 3f, 0f);
				}
			}
			else if (GCObj.hitKind == 2)
			{
				// These float comparisons match only exact values. Any other stickPow applies no
				// force.
				if (GCObj.stickPow == 5.5f)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_forward.x * 6f, 0f, -forceCo * cam_forward.z * 6f);
				}
				if (GCObj.stickPow == 8.5f)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_forward.x * 7f, 0f, -forceCo * cam_forward.z * 7f);
				}
				if (GCObj.stickPow == 13)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_forward.x * 8f, 0f, -forceCo * cam_forward.z * 8f);
				}
			}
		}
		else if (env == 2)
		{
			GCObj2.indiStat = false;
			if (GCObj2.hitKind == 1)
			{
				if (GCObj2.stickPow == 228)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_forward.x * 9f, 0f, -forceCo * cam_forward.z * 9f);
					GetComponent<Rigidbody>().AddForce(0f, forceCo * 7f, 0f);
				}
				if (GCObj2.stickPow == 250)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_forward.x * 10f, 0f, -forceCo * cam_forward.z * 10f);
					GetComponent<Rigidbody>().AddForce(0f, forceCo * 7f, 0f);
				}
				if (GCObj2.stickPow == 274)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_forward.x * 11f, 0f, -forceCo * cam_forward.z * 11f);
					GetComponent<Rigidbody>().AddForce(0f, forceCo * 7f, 0f);
				}
				if (GCObj2.stickPow == 142)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_forward.x * 3f, 0f, -forceCo * cam_forward.z * 4f);
					GetComponent<Rigidbody>().AddForce(0f, forceCo * 3f, 0f);
				}
				if (GCObj2.stickPow == 170)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_forward.x * 3.5f, 0f, -forceCo * cam_forward.z * 5f);
					GetComponent<Rigidbody>().AddForce(0f, forceCo * 3f, 0f);
				}
				if (GCObj2.stickPow == 195)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_forward.x * 4f, 0f, -forceCo * cam_forward.z * 6f);
					GetComponent<Rigidbody>().AddForce(0f, forceCo * 3f, 0f);
				}
			}
			if (GCObj2.hitKind == 2)
			{
				if (GCObj2.stickPow == 5.5f)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_forward.x * 6f, 0f, -forceCo * cam_forward.z * 6f);
				}
				if (GCObj2.stickPow == 8.5f)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_forward.x * 7f, 0f, -forceCo * cam_forward.z * 7f);
				}
				if (GCObj2.stickPow == 13)
				{
					GetComponent<Rigidbody>().AddForce(-forceCo * cam_forward.x * 8f, 0f, -forceCo * cam_forward.z * 8f);
				}
			}
		}
		yield return new WaitForSeconds(1f);
		anim.SetBool("reset", true);
		anim.SetBool("reset2", true);
		yield return new WaitForSeconds(2f);
		anim.SetBool("reset", false);
		anim.SetBool("reset2", false);
	}

	/// <summary>
	/// Removes whichever object FindWithTag returns for "splash" after 4 s, not necessarily the one
	/// just spawned.
	/// </summary>
	public virtual IEnumerator DestroySplash()
	{
		yield return new WaitForSeconds(4f);
		if (GameObject.FindWithTag("splash") != null)
		{
			UnityEngine.Object.Destroy(GameObject.FindWithTag("splash"));
		}
	}

	/// <summary>
	/// Two 0.6 s waits give 1.2 s. Clearing betShot ends the wind, lets the indicator show again
	/// and turns AutoAim back to target_look.
	/// </summary>
	public virtual IEnumerator checkSpeed()
	{
		yield return new WaitForSeconds(0.6f);
		yield return new WaitForSeconds(0.6f);
		betShot = false;
	}

	public virtual void Main()
	{
	}
}
