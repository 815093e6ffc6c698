/*
 * Moves a golf ball with Unity physics, using one of two game controllers chosen by the
 * PlayerPrefs key "env" (1 or 2). Each frame, Update looks up missing scene objects and turns a
 * sideways mouse drag into a swing of the aim object tagged "PPP" around the ball. It also saves
 * that object's flat forward and left directions. When hitDone is set, the addForce coroutine
 * pushes the ball along the aim. Update then tracks when the ball starts and stops moving and sets
 * the controller's stationary, resetPlayer and postLabels flags. Hole, water and out-of-bounds
 * contacts hide the ball, update the controller's per-hole counts and play an animation.
 */
using System;
using System.Collections;
[System.Serializable]
public class Ball2 : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Aim directions with y set to zero, refreshed only while the mouse button is held. They start
	/// as zero vectors, so a shot before any drag gets no sideways force.
	/// </summary>
	private UnityEngine.Vector3 cam_forward;
	private UnityEngine.Vector3 cam_left;
	private float startpos;
	private float startTime;
	private float endpos;
	private float endTime;
	public float camTop;
	public float camDown;
	private float iPositionX;
	private float iPositionY;
	private float fPositionX;
	private float fPositionY;
	/// <summary>
	/// True from when the ball's speed goes above 2.5 until it drops back to 2.5 or less. The hole
	/// collision also clears it.
	/// </summary>
	public bool betShot;
	public GameController GCObj;
	public GameController2 GCObj2;
	/// <summary>
	/// Consumed by Update: it saves lastPos, starts addForce once and clears the flag, so the shot
	/// is applied only one time.
	/// </summary>
	public bool hitDone;
	/// <summary>
	/// Shot power multiplier. addForce raises values below 5 to 5 and marks the shot as bad.
	/// </summary>
	public float forceCo;
	public int rotCounter;
	public UnityEngine.GameObject indi;
	public UnityEngine.GameObject splash;
	public bool isWet;
	public bool outBound;
	public UnityEngine.Vector3 lastPos;
	public UnityEngine.Animator anim;
	public UnityEngine.AudioClip hitSound;
	/// <summary>
	/// Cleared on the first hole contact so later contacts with the hole do nothing.
	/// </summary>
	public bool colTrig = true;
	public bool leftRight = true;
	public bool guiHold;
	public bool badShot;
	private UnityEngine.AudioSource asource;
	private UnityEngine.Rigidbody rb;
	public bool ballMove;
	public virtual void  Start ()
	{
		// Cached here because addForce uses asource and, for the first course's longest club, rb.
		asource = ((UnityEngine.AudioSource)(this.GetComponent("AudioSource")));
		rb = ((UnityEngine.Rigidbody)(this.GetComponent("Rigidbody")));
		isWet = false;
		outBound = false;
	}
	
	public virtual void  Update ()
	{
		// These lookups run every frame until they succeed, so objects created after Start are
		// still found.
		if (anim == null)
			anim = ((UnityEngine.Animator)(UnityEngine.GameObject.FindWithTag("Player").GetComponent(typeof(UnityEngine.Animator))));
		if (indi == null)
			indi = UnityEngine.GameObject.FindWithTag("PPP");
		// Only the controller for the current env is fetched. Every later branch checks env again
		// before using it.
		if ((UnityEngine.PlayerPrefs.GetInt("env") == 1) && GCObj == null)
			GCObj = ((GameController)(UnityEngine.GameObject.FindWithTag("GC").GetComponent(typeof(GameController))));
		if ((UnityEngine.PlayerPrefs.GetInt("env") == 2) && GCObj2 == null)
			GCObj2 = ((GameController2)(UnityEngine.GameObject.FindWithTag("GC").GetComponent(typeof(GameController2))));
		if (UnityEngine.PlayerPrefs.GetInt("env") == 1)
			guiHold = GCObj.guiHold;
		if (UnityEngine.PlayerPrefs.GetInt("env") == 2)
			guiHold = GCObj2.guiHold;
		this.transform.LookAt(UnityEngine.GameObject.FindWithTag("flag").transform.position);
		// The press point is not reset during the drag, so the turn rate depends on how far the
		// cursor is from where the press began.
		if (UnityEngine.Input.GetMouseButtonDown(0))
			iPositionX = UnityEngine.Input.mousePosition.x;
		if (UnityEngine.Input.GetMouseButton(0))
		{
			fPositionX = UnityEngine.Input.mousePosition.x;
			if ((UnityEngine.GameObject.FindWithTag("PPP") != null) && !guiHold)
			{
				// A drag of more than 10 pixels to the right turns the aim around the ball's up
				// axis, but only while its local y angle is below 198. The rate is the drag
				// distance divided by 2.5 in degrees per second: a 100-pixel drag gives 40 degrees
				// per second.
				if (fPositionX > iPositionX && fPositionX > iPositionX + 10)
				{
					if (UnityEngine.GameObject.FindWithTag("PPP").transform.localEulerAngles.y < 198)
					{
						UnityEngine.GameObject.FindWithTag("PPP").transform.RotateAround(this.gameObject.transform.position, UnityEngine.Vector3.up, ((fPositionX - iPositionX) / 2.5F) * UnityEngine.Time.deltaTime);
						UnityEngine.Debug.Log("left");
					}
				}
				if (fPositionX < iPositionX && fPositionX < iPositionX - 10)
				{
					// This mirrors the right-drag case and only turns while the angle is above
					// 158. Together the two limits keep the aim near the 158 to 198 band; one
					// frame's step can pass a limit slightly.
					if (UnityEngine.GameObject.FindWithTag("PPP").transform.localEulerAngles.y > 158)
					{
						UnityEngine.GameObject.FindWithTag("PPP").transform.RotateAround(this.gameObject.transform.position, -(UnityEngine.Vector3.up), ((iPositionX - fPositionX) / 2.5F) * UnityEngine.Time.deltaTime);
						UnityEngine.Debug.Log("right");
					}
				}
			}
			if (UnityEngine.GameObject.FindWithTag("PPP") != null)
			{
				// The vectors are not normalised after y is removed, so they get shorter if the
				// aim object is tilted.
				cam_forward = new UnityEngine.Vector3(UnityEngine.GameObject.FindWithTag("PPP").transform.TransformDirection(UnityEngine.Vector3.forward).x, 0, UnityEngine.GameObject.FindWithTag("PPP").transform.TransformDirection(UnityEngine.Vector3.forward).z);
				cam_left = new UnityEngine.Vector3(UnityEngine.GameObject.FindWithTag("PPP").transform.TransformDirection(UnityEngine.Vector3.left).x, 0, UnityEngine.GameObject.FindWithTag("PPP").transform.TransformDirection(UnityEngine.Vector3.left).z);
			}
		}
		if (UnityEngine.Input.GetMouseButtonUp(0))
		{
		}
		// Wind applies only on the second course, while the ball is moving and leftRight is set.
		// Every frame it pushes along -cam_left or +cam_left, scaled by forceCo times 0.01; for
		// example, forceCo 10 gives 0.1 per unit of direction.
		if (betShot && leftRight && (UnityEngine.PlayerPrefs.GetInt("env") == 2))
		{
			if (GCObj2.windLeft)
				this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_left.x * 0.01F, 0, -forceCo * cam_left.z * 0.01F);
			if (!GCObj2.windLeft)
				this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * -cam_left.x * 0.01F, 0, -forceCo * -cam_left.z * 0.01F);
		}
		if (hitDone)
		{
			lastPos = this.transform.position;
			StartCoroutine(addForce());
			hitDone = false;
		}
		// Above 2.5 the ball counts as in flight, and the controller is told it is no longer
		// stationary.
		if (this.GetComponent<UnityEngine.Rigidbody>().velocity.magnitude > 2.5F)
		{
			betShot = true;
			ballMove = true;
			if (UnityEngine.PlayerPrefs.GetInt("env") == 1)
				GCObj.stationary = false;
			if (UnityEngine.PlayerPrefs.GetInt("env") == 2)
				GCObj2.stationary = false;
		}
		// At or below 2.5 the ball is stopped dead so it doesn't roll on slowly. Reset and labels
		// are asked for only when the ball is neither wet nor out of bounds, because those paths
		// hide the ball themselves. A weak shot skips postLabels.
		if (betShot)
		if (this.GetComponent<UnityEngine.Rigidbody>().velocity.magnitude <= 2.5F)
		{
			UnityEngine.Debug.Log("Applying force");
			this.GetComponent<UnityEngine.Rigidbody>().velocity = UnityEngine.Vector3.zero;
			this.GetComponent<UnityEngine.Rigidbody>().angularVelocity = UnityEngine.Vector3.zero;
			betShot = false;
			ballMove = false;
			if (UnityEngine.PlayerPrefs.GetInt("env") == 1)
				GCObj.stationary = true;
			if (UnityEngine.PlayerPrefs.GetInt("env") == 2)
				GCObj2.stationary = true;
			if (!isWet && !outBound)
			{
				if (UnityEngine.PlayerPrefs.GetInt("env") == 1)
				{
					GCObj.resetPlayer = true;
					if (!badShot)
						GCObj.postLabels = true;
				}
				if (UnityEngine.PlayerPrefs.GetInt("env") == 2)
				{
					GCObj2.resetPlayer = true;
					if (!badShot)
						GCObj2.postLabels = true;
				}
			}
		}
		// The indicator is shown only while the ball is at rest, in play, and the controller's
		// resetBool is false.
		if (UnityEngine.PlayerPrefs.GetInt("env") == 1)
		{
			if (betShot || isWet || outBound || GCObj.resetBool)
				indi.SetActive(false);
			if (!betShot && !isWet && !outBound && !GCObj.resetBool)
				indi.SetActive(true);
		}
		if (UnityEngine.PlayerPrefs.GetInt("env") == 2)
		{
			if (betShot || isWet || outBound || GCObj2.resetBool)
				indi.SetActive(false);
			if (!betShot && !isWet && !outBound && !GCObj2.resetBool)
				indi.SetActive(true);
		}
	}
	
	/// <summary>
	/// This runs as a coroutine so the water case can wait before playing its animation. Because
	/// colTrig is cleared, only the first hole contact sets ROTrig.
	/// </summary>
	public virtual IEnumerator  OnCollisionEnter ( UnityEngine.Collision  other  )
	{
		if (other.gameObject.tag.Equals("hole") && colTrig)
		{
			UnityEngine.Debug.Log("Hole!!");
			this.gameObject.GetComponent<UnityEngine.Renderer>().enabled = false;
			betShot = false;
			if (UnityEngine.PlayerPrefs.GetInt("env") == 1)
				GCObj.ROTrig = true;
			if (UnityEngine.PlayerPrefs.GetInt("env") == 2)
				GCObj2.ROTrig = true;
			colTrig = false;
		}
		if (other.gameObject.tag.Equals("water"))
		{
			UnityEngine.Object.Instantiate(splash, this.gameObject.transform.position, UnityEngine.Quaternion.identity);
			// hole is 1-based, so hole 1 adds to drCount[0].
			if (UnityEngine.PlayerPrefs.GetInt("env") == 1)
				GameController.drCount[GCObj.hole - 1] = GameController.drCount[GCObj.hole - 1] + 1;
			if (UnityEngine.PlayerPrefs.GetInt("env") == 2)
				GameController2.drCount[GCObj2.hole - 1] = GameController2.drCount[GCObj2.hole - 1] + 1;
			isWet = true;
			UnityEngine.Debug.Log("Water mei ball");
			// Making the body kinematic and hiding the renderer take the ball out of play. The
			// stop logic in Update then sees isWet and skips resetPlayer.
			this.gameObject.GetComponent<UnityEngine.Rigidbody>().isKinematic = true;
			this.GetComponent<UnityEngine.Renderer>().enabled = false;
			if (UnityEngine.PlayerPrefs.GetInt("env") == 1)
				GameController.drowned = true;
			if (UnityEngine.PlayerPrefs.GetInt("env") == 2)
				GameController2.drowned = true;
			yield return new UnityEngine.WaitForSeconds(1);
			// Random.Range with int bounds 1 and 3 returns 1 or 2, so each animation has an even
			// chance.
			if (UnityEngine.Random.Range(1, 3) == 1)
				anim.SetBool("badShot", true);
			else
				anim.SetBool("badShot1", true);
		}
	}
	
	/// <summary>
	/// Handles out of bounds the same way as water, but the bad-shot animation starts at once with
	/// no wait.
	/// </summary>
	public virtual void  OnTriggerEnter ( UnityEngine.Collider  other  )
	{
		if (other.gameObject.tag.Equals("oob"))
		{
			if (UnityEngine.PlayerPrefs.GetInt("env") == 1)
				GameController.OOBCount[GCObj.hole - 1] = GameController.OOBCount[GCObj.hole - 1] + 1;
			if (UnityEngine.PlayerPrefs.GetInt("env") == 2)
				GameController2.OOBCount[GCObj2.hole - 1] = GameController2.OOBCount[GCObj2.hole - 1] + 1;
			outBound = true;
			UnityEngine.Debug.Log("out of bounds");
			this.gameObject.GetComponent<UnityEngine.Rigidbody>().isKinematic = true;
			this.GetComponent<UnityEngine.Renderer>().enabled = false;
			if (UnityEngine.PlayerPrefs.GetInt("env") == 1)
				GameController.OOB = true;
			if (UnityEngine.PlayerPrefs.GetInt("env") == 2)
				GameController2.OOB = true;
			if (UnityEngine.Random.Range(1, 3) == 1)
				anim.SetBool("badShot", true);
			else
				anim.SetBool("badShot1", true);
		}
	}
	
	/// <summary>
	/// Applies the shot force once, when the coroutine starts, and then runs the two reset
	/// animations with timed waits. Each force goes along -cam_forward, and each club value in
	/// stickPow picks the multipliers. A stickPow that matches none of the exact values listed adds
	/// no force.
	/// </summary>
	public virtual IEnumerator  addForce ()
	{
		badShot = false;
		ballMove = true;
		asource.PlayOneShot(hitSound, 1);
		// Power below 5 is treated as a weak shot: the force is raised to 5, and on the first
		// course's long clubs only a small push is applied.
		if (forceCo < 5)
		{
			forceCo = 5;
			badShot = true;
		}
		if (UnityEngine.PlayerPrefs.GetInt("env") == 1)
		{
			if (GCObj.hitKind == 1)
			{
				if (!badShot)
				{
					// Example: forceCo 10 with stickPow 228 gives a flat push of 60 times
					// -cam_forward and an upward push of 40.
					if (GCObj.stickPow == 228)
					{
						rb.AddForce(-forceCo * cam_forward.x * 6, 0, -forceCo * cam_forward.z * 6);
						rb.AddForce(0, forceCo * 4, 0);
					}
					if (GCObj.stickPow == 250)
					{
						this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_forward.x * 7, 0, -forceCo * cam_forward.z * 7);
						this.GetComponent<UnityEngine.Rigidbody>().AddForce(0, forceCo * 5, 0);
					}
					if (GCObj.stickPow == 274)
					{
						this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_forward.x * 8, 0, -forceCo * cam_forward.z * 8);
						this.GetComponent<UnityEngine.Rigidbody>().AddForce(0, forceCo * 6, 0);
					}
					if (GCObj.stickPow == 142)
					{
						this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_forward.x * 4, 0, -forceCo * cam_forward.z * 4);
						this.GetComponent<UnityEngine.Rigidbody>().AddForce(0, forceCo * 3, 0);
					}
					if (GCObj.stickPow == 170)
					{
						this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_forward.x * 4.5F, 0, -forceCo * cam_forward.z * 4.5F);
						this.GetComponent<UnityEngine.Rigidbody>().AddForce(0, forceCo * 3.4F, 0);
					}
					if (GCObj.stickPow == 195)
					{
						this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_forward.x * 5, 0, -forceCo * cam_forward.z * 5);
						this.GetComponent<UnityEngine.Rigidbody>().AddForce(0, forceCo * 4, 0);
					}
				}
				else
				if (badShot)
				{
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_forward.x * 0.2F, 0, -forceCo * cam_forward.z * 0.2F);
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(0, forceCo * 1, 0);
				}
			}
			else
			if (GCObj.hitKind == 2)
			{
				// Shots with hitKind 2 add no upward force, so the ball stays on the ground.
				if (GCObj.stickPow == 5.5F)
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_forward.x * 6, 0, -forceCo * cam_forward.z * 6);
				if (GCObj.stickPow == 8.5F)
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_forward.x * 7, 0, -forceCo * cam_forward.z * 7);
				if (GCObj.stickPow == 13)
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_forward.x * 8, 0, -forceCo * cam_forward.z * 8);
			}
		}
		else
		if (UnityEngine.PlayerPrefs.GetInt("env") == 2)
		{
			// The second course uses the same flat multipliers with lower lift and has no
			// weak-shot branch. Here badShot only affects postLabels later.
			if (GCObj2.hitKind == 1)
			{
				if (GCObj2.stickPow == 228)
				{
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_forward.x * 6, 0, -forceCo * cam_forward.z * 6);
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(0, forceCo * 2, 0);
				}
				if (GCObj2.stickPow == 250)
				{
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_forward.x * 7, 0, -forceCo * cam_forward.z * 7);
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(0, forceCo * 2.5F, 0);
				}
				if (GCObj2.stickPow == 274)
				{
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_forward.x * 8, 0, -forceCo * cam_forward.z * 8);
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(0, forceCo * 3, 0);
				}
				if (GCObj2.stickPow == 142)
				{
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_forward.x * 4, 0, -forceCo * cam_forward.z * 4);
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(0, forceCo * 1.5F, 0);
				}
				if (GCObj2.stickPow == 170)
				{
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_forward.x * 4.5F, 0, -forceCo * cam_forward.z * 4.5F);
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(0, forceCo * 1.75F, 0);
				}
				if (GCObj2.stickPow == 195)
				{
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_forward.x * 5, 0, -forceCo * cam_forward.z * 5);
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(0, forceCo * 2, 0);
				}
			}
			if (GCObj2.hitKind == 2)
			{
				if (GCObj2.stickPow == 5.5F)
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_forward.x * 6, 0, -forceCo * cam_forward.z * 6);
				if (GCObj2.stickPow == 8.5F)
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_forward.x * 7, 0, -forceCo * cam_forward.z * 7);
				if (GCObj2.stickPow == 13)
					this.GetComponent<UnityEngine.Rigidbody>().AddForce(-forceCo * cam_forward.x * 8, 0, -forceCo * cam_forward.z * 8);
			}
		}
		// The reset flags go on one second after the hit and off two seconds later.
		yield return new UnityEngine.WaitForSeconds(1);
		anim.SetBool("reset", true);
		anim.SetBool("reset2", true);
		yield return new UnityEngine.WaitForSeconds(2);
		anim.SetBool("reset", false);
		anim.SetBool("reset2", false);
	}
	
	public virtual void  Main ()
	{
	}
}
