/*
 * Runs one hole of a golf round in a Unity scene. Start reads PlayerPrefs to choose the character
 * and the stage (1 to 3), spawns the ball at that stage's tee and records par and the
 * tee-to-target distance. Update polls flags on the Ball component each frame to drive drag
 * aiming, the hit release, water and out-of-bounds retries, the lose path and the fade-out/fade-in
 * cycle between shots. OnGUI draws the HUD, power bar, club chooser and the pause, game-over and
 * round-over screens. Coroutines carry out timed steps and clear the flags that Update and OnGUI
 * set. Setting Time.timeScale to 0 pauses the game, which skips Update's body and stalls every
 * WaitForSeconds.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GameController : MonoBehaviour
{
	/// <summary>
	/// Design resolution of the GUI, 1280 by 800. OnGUI scales GUI.matrix by the screen size
	/// divided by these, so every Rect in this class is in design units. On a 1920x1080 screen the
	/// scale is 1.5 by 1.35.
	/// </summary>
	private float native_width;

	private float native_height;

	public Texture hole1Lab;

	public Texture hole2Lab;

	public Texture hole3Lab;

	public Texture par1Lab;

	public Texture par2Lab;

	public Texture par3Lab;

	/// <summary>
	/// Left edge of the sliding hole label, in design units. It starts at 1280, just off the right
	/// edge, and OnGUI moves it 5 units per call while it is above 530, so it stops at exactly 530.
	/// Update plays the hole sound once it passes below 700.
	/// </summary>
	public float holeLabX;

	/// <summary>
	/// Left edge of the par label. It moves 6 units per OnGUI call while above 460, so from 1280 it
	/// stops at 458, after 137 steps.
	/// </summary>
	public float parLabX;

	public bool holeLab;

	public bool parLab;

	public AudioClip holeOneSound;

	public AudioClip holeTwoSound;

	public AudioClip holeThreeSound;

	public AudioClip parOneSound;

	public AudioClip parTwoSound;

	public AudioClip parThreeSound;

	/// <summary>
	/// One-shot latches for the hole and par announcement sounds. Each is cleared on first use and
	/// is never set again in this class, so each sound plays once per scene load.
	/// </summary>
	public bool audioTrig2;

	public bool audioTrig3;

	/// <summary>
	/// Start activates one of these by the "playerNum" pref. 1 maps to player1, 2 to player3, 3 to
	/// player2 and 4 to player4; OnGUI's avatar choice follows the same crossed order.
	/// </summary>
	public GameObject player1;

	public GameObject player2;

	public GameObject player3;

	public GameObject player4;

	/// <summary>
	/// Start fetches this by the "PCamObj" tag and deactivates it. When idle it is parented to the
	/// player at the "PCam" pose; it is unparented and shown for the retry, win, lose and putting
	/// camera shots.
	/// </summary>
	public GameObject playerCam;

	public GameObject holeCam;

	public GameObject ball;

	/// <summary>
	/// Ball instance spawned from the ball prefab in Start. Its position is the pivot for aiming
	/// rotation and the origin for the putting-range check.
	/// </summary>
	public GameObject tempObj;

	/// <summary>
	/// Start deactivates two of flag1 to flag3, leaving the flag for the current stage visible.
	/// </summary>
	public GameObject flag1;

	public GameObject flag2;

	public GameObject flag3;

	public GameObject flag4;

	public GameObject flag5;

	public GameObject flag6;

	public GameObject flag7;

	public GameObject flag8;

	public GameObject flag9;

	/// <summary>
	/// Start copies the position of ref1, ref2 or ref3, by stage, into targetV3.
	/// </summary>
	public GameObject ref1;

	public GameObject ref2;

	public GameObject ref3;

	public GameObject ref4;

	public GameObject ref5;

	public GameObject ref6;

	public GameObject ref7;

	public GameObject ref8;

	public GameObject ref9;

	public GameObject heymedi;

	/// <summary>
	/// World position of the current hole's target. It is used for the stored tee distance, the 25
	/// to 50 unit putting band and the LookAt calls that face the camera and player toward the
	/// hole.
	/// </summary>
	public Vector3 targetV3;

	/// <summary>
	/// Found lazily in Update through the "ball" tag. The frame it is first found also starts the
	/// first Reset.
	/// </summary>
	public Ball ballObj;

	private int checkNum;

	/// <summary>
	/// pressed is set on mouse down only when hitBool is still false. released is set on mouse up
	/// only after the hit button has raised hitBool. Together they make the release of a press that
	/// began on the hit button fire exactly one shot.
	/// </summary>
	private bool pressed;

	private bool released;

	/// <summary>
	/// Raised by OnGUI while the hit RepeatButton is held. Update clears it once the shot fires.
	/// </summary>
	public bool hitBool;

	private GameObject playerObj;

	private Animator anim;

	/// <summary>
	/// Cleared on every path that ends a shot or a round. The first completed fade-out sets it
	/// true.
	/// </summary>
	public bool resetPlayer;

	private Vector3 lookPos;

	private float angle;

	/// <summary>
	/// Screen state flags: isGP is the pause screen, isGO is game over and isRO is round over.
	/// OnGUI draws each overlay only when the other two are false.
	/// </summary>
	public bool isGP;

	public bool isGO;

	public bool isRO;

	/// <summary>
	/// This class only clears ROTrig. While it is true, OnGUI treats the hole as won once and
	/// raises ROTrig2, which keeps the award picture up until ROTRigger clears it 6.5 seconds
	/// later.
	/// </summary>
	public bool ROTrig;

	public bool ROTrig2;

	public GUIStyle scoreCard;

	public bool rotCam;

	public RaycastHit hit;

	private Vector3 forward2;

	/// <summary>
	/// True for 4 seconds after a shot is released (boolFalse), which hides the HUD meanwhile.
	/// </summary>
	public bool shotDelay;

	private int shotCount;

	private bool nextTrig;

	private bool nextTrig2;

	public bool postShotTrig;

	public bool resetBool;

	public bool oResetBool;

	public Vector3 playerRotX;

	public Vector3 playerPosX;

	public Vector3 camRotX;

	public Vector3 camPosX;

	public Vector3 ballPos;

	public bool goodToGo;

	public GUIStyle scoreText2;

	/// <summary>
	/// Per-hole results indexed by hole minus 1, with room for 9 holes. They are static so they
	/// survive the GamePlay reloads between holes, and Start allocates them only when the
	/// "menuLaunch" pref is 0.
	/// </summary>
	[NonSerialized]
	public static float[] scorePR;

	[NonSerialized]
	public static float[] distance;

	[NonSerialized]
	public static int[] parOH;

	[NonSerialized]
	public static int[] shotOH;

	/// <summary>
	/// Static flags that choose whether the score card shows the drowned and out-of-bounds
	/// penalties. The penalty counts themselves live in drCount and OOBCount.
	/// </summary>
	[NonSerialized]
	public static bool drowned;

	[NonSerialized]
	public static bool OOB;

	[NonSerialized]
	public static int[] drCount;

	[NonSerialized]
	public static int[] OOBCount;

	public Texture loadingBG;

	public bool loading;

	/// <summary>
	/// Y of the current score-card row; OnGUI computes it as 210 + 45 per row.
	/// </summary>
	public int heightMul;

	public GUIStyle distanceText;

	public Texture drownTexture;

	public Texture oobTexture;

	public Texture parTexture;

	public Texture birdTexture;

	public Texture dblBoogiTexture;

	public Texture eagleTexture;

	public GUIStyle hitBtn;

	public bool hitBtnPressed;

	/// <summary>
	/// 1 for a full swing (wood or iron), 2 for a putt. It picks the animation bool that Update
	/// sets on release.
	/// </summary>
	public int hitKind;

	public Texture powerBarBG;

	public Texture powerBar;

	public Texture hitDir;

	/// <summary>
	/// Top y of the power bar fill in design units: 770 is empty and 449 is full. barPosH is the
	/// fill height. On release the force is (770 - barH) / 321 * 80, so 449 gives 80 and 609.5
	/// gives 40.
	/// </summary>
	public float barH = 770f;

	public float barPosH = 2f;

	/// <summary>
	/// Direction of the oscillating bar. Update sets it at barH 449 or below and clears it at 770
	/// or above, and OnGUI moves the bar 6 units per held call in that direction.
	/// </summary>
	public bool barDown;

	public Texture pauseBG;

	public Texture ROBG;

	public Texture GOBG;

	public GUIStyle pauseBtn;

	public GUIStyle resumeBtn;

	public GUIStyle nextBtn;

	public GUIStyle restartBtn;

	public GUIStyle menuBtn;

	public Texture infoTable;

	public Texture profileLogo;

	public Texture avatar1;

	public Texture avatar2;

	public Texture avatar3;

	public Texture avatar4;

	public Texture windLogo;

	public Texture windLogo2;

	/// <summary>
	/// Picks which wind graphic is shown. Start sets it on a coin flip and sets the displayed speed
	/// to 1 to 5 MPH.
	/// </summary>
	public bool windLeft;

	public GUIStyle stickBtn1;

	public GUIStyle stickBtn2;

	public GUIStyle stickBtn3;

	public GUIStyle stickPowText;

	/// <summary>
	/// Selected club: 1 is wood, 2 is iron and 3 is putter. stickPow is the yardage shown under the
	/// club button; the chooser sets it to that club's first option.
	/// </summary>
	public int stickPref;

	public int money;

	public Texture weather1;

	public Texture weather2;

	public Texture weather3;

	public Texture land1;

	public Texture land2;

	public int weatherPref;

	public int landPref;

	public GUIStyle moneyText;

	public GUIStyle shotText;

	public GUIStyle parText;

	public GUIStyle bestText;

	public GUIStyle holeText;

	public GUIStyle scoreText;

	public GUIStyle windText;

	public GUIStyle nameText;

	/// <summary>
	/// Strokes counted by Reset. The counting starts after the opening fade, so the first call does
	/// not count. The water, out-of-bounds and end-of-shot checks compare it with par + 2.
	/// </summary>
	private int shot;

	private int PAR;

	private int best;

	/// <summary>
	/// Current hole, 1 to 3. It is set from the stage in Start and indexes the per-hole arrays as
	/// hole - 1.
	/// </summary>
	public int hole;

	private int score;

	private int wind;

	public bool stickSel;

	public GUIStyle backBtn;

	public bool backTrig;

	public GUIStyle woodClub;

	public GUIStyle ironClub;

	public GUIStyle putter;

	public Texture stickBG;

	public Texture transBG;

	public bool isWood;

	public bool isIron;

	public bool isPutter;

	public Texture woodLogo;

	public Texture ironLogo;

	public Texture putterLogo;

	public float stickPow;

	public GUIStyle YD228;

	public GUIStyle YD250;

	public GUIStyle YD274;

	public GUIStyle YD142;

	public GUIStyle YD170;

	public GUIStyle YD195;

	public GUIStyle YD5_5;

	public GUIStyle YD8_5;

	public GUIStyle YD13;

	public Texture YDLogo;

	/// <summary>
	/// Highlight flags for the yardage buttons. Each button sets its own flag and clears the other
	/// eight, so at most one is true.
	/// </summary>
	public bool BYD228;

	public bool BYD250;

	public bool BYD274;

	public bool BYD142;

	public bool BYD170;

	public bool BYD195;

	public bool BYD5_5;

	public bool BYD8_5;

	public bool BYD13;

	public GameObject indi;

	public AudioClip success;

	public AudioClip clap;

	public AudioClip lose;

	/// <summary>
	/// One-shot latch shared by the lose and success sounds. The first of them to play clears it
	/// for the rest of the scene.
	/// </summary>
	private bool audioTrig = true;

	public Texture2D fadeTexture;

	public float fadeSpeed = 0.1f;

	public int drawDepth = -1000;

	/// <summary>
	/// Fade alphas. alpha is the fade-in overlay (1 to 0), alpha2 the fade-out overlay (0 to 1) and
	/// alpha3 the fade from black at scene start. fadeDir is -1, so the same sign lowers alpha and
	/// raises alpha2.
	/// </summary>
	public float alpha = 1f;

	public float alpha2;

	public float alpha3 = 1f;

	private int fadeDir = -1;

	/// <summary>
	/// fading is a one-frame request that Update turns into fadeOut. When alpha2 reaches 1, fadeOut
	/// gives way to fadeIn, and fadeIn ends when alpha reaches 0.
	/// </summary>
	public bool fadeIn;

	public bool fadeOut;

	public bool fading;

	public bool disguise;

	/// <summary>
	/// Hides the HUD and the aim indicator. It is raised while fades, retries and lose sequences
	/// run, and cleared when the fade-in drops below 0.7 outside putting.
	/// </summary>
	public bool guiHold = true;

	/// <summary>
	/// 0 until the first completed fade-out, at which point the disguise step sets it to 1. While
	/// it is 0, fades do not start Reset and Reset does not count a shot.
	/// </summary>
	private int startFade;

	public bool stationary = true;

	public GUIStyle niceText;

	public GUIStyle awardText;

	public bool postLabels;

	public int postX = 1280;

	public int postX2;

	public TextMesh test;

	public bool eventCalled;

	/// <summary>
	/// Set by Update when the ball lies 25 to 50 units from the target. strictOne lets the pre-putt
	/// setup run only once per hole.
	/// </summary>
	public bool putting;

	public bool putReset;

	public bool strictOne = true;

	public bool testBool;

	public bool batChange;

	public float shotLength;

	public Material skyRain;

	public Material skySun;

	public Material skyCloudy;

	public bool levelUnlocked;

	public Texture levelUnlockBG;

	public GUIStyle unlockMenuBtn;

	public GUIStyle unlockNextBtn;

	public bool startFadeBool = true;

	private AutoAim autoAim;

	/// <summary>
	/// Allows the aim indicator to be shown. Reset sets it once shots start counting; the
	/// end-of-shot check in Update requires it to be false.
	/// </summary>
	public bool indiStat;

	public bool blackOut;

	/// <summary>
	/// Hides the HUD from the moment a shot is released until the end of the following Reset.
	/// </summary>
	public bool guiHold2;

	/// <summary>
	/// Looked up by name each frame until found. Ad requests are sent to it with SendMessage by
	/// method name.
	/// </summary>
	public GameObject ads_;

	/// <summary>
	/// Mouse x at press and at the current frame, in screen pixels. Their difference sets the
	/// aiming rotation speed.
	/// </summary>
	private float iPositionX;

	private float fPositionX;

	/// <summary>
	/// Defaults for fields without initializers. For public fields, values saved on the scene
	/// object replace these when Unity deserializes the component.
	/// </summary>
	public GameController()
	{
		native_width = 1280f;
		native_height = 800f;
		holeLabX = 1280f;
		parLabX = 1280f;
		audioTrig2 = true;
		audioTrig3 = true;
		oResetBool = true;
		goodToGo = true;
	}

	public virtual void Start()
	{
		PlayerPrefs.SetInt("isPlayedOnce", 1);
		Time.timeScale = 1f;
		holeLab = true;
		if (PlayerPrefs.GetInt("soundOff") == 0)
		{
			GetComponent<AudioSource>().Play();
		}
		// Physics.gravity is global, so every rigidbody in the scene falls at 40 units/s², about
		// four times Unity's default.
		Physics.gravity = new Vector3(0f, -40f, 0f);
		// Allocating only while "menuLaunch" is 0, then setting it to 1, keeps the per-hole
		// results across GamePlay reloads for holes 2 and 3. The round-over path to GamePlay2 sets
		// it back to 0.
		if (PlayerPrefs.GetInt("menuLaunch") == 0)
		{
			scorePR = new float[9];
			distance = new float[9];
			parOH = new int[9];
			shotOH = new int[9];
			drCount = new int[9];
			OOBCount = new int[9];
			PlayerPrefs.SetInt("menuLaunch", 1);
		}
		autoAim = (AutoAim)GameObject.Find("Main Camera").GetComponent(typeof(AutoAim));
		GameObject.FindWithTag("MainCamera").AddComponent(typeof(Skybox));
		strictOne = true;
		goodToGo = true;
		hitKind = 1;
		nextTrig2 = true;
		nextTrig = false;
		// Random.Range with int arguments excludes the maximum, so this yields 1 or 2, a 50/50
		// wind side; the speed below is 1 to 5.
		if (UnityEngine.Random.Range(1, 3) == 1)
		{
			windLeft = false;
		}
		else
		{
			windLeft = true;
		}
		wind = UnityEngine.Random.Range(1, 6);
		shotDelay = false;
		backTrig = true;
		stickPref = 1;
		stickPow = 228f;
		stickSel = false;
		isWood = false;
		isIron = false;
		isPutter = false;
		barH = 770f;
		barPosH = 0f;
		landPref = PlayerPrefs.GetInt("env");
		weatherPref = PlayerPrefs.GetInt("weather");
		if (PlayerPrefs.GetInt("playerNum") == 1)
		{
			player1.SetActive(true);
		}
		if (PlayerPrefs.GetInt("playerNum") == 2)
		{
			player3.SetActive(true);
		}
		if (PlayerPrefs.GetInt("playerNum") == 3)
		{
			player2.SetActive(true);
		}
		if (PlayerPrefs.GetInt("playerNum") == 4)
		{
			player4.SetActive(true);
		}
		// FindWithTag returns only active objects, so the tagged camera must be active when the
		// scene loads; it is hidden right after.
		playerCam = GameObject.FindWithTag("PCamObj");
		playerCam.SetActive(false);
		// Stage 0 means unset, or a round wrapped after hole 3, and it is treated as stage 1.
		if (PlayerPrefs.GetInt("stage") == 0)
		{
			PlayerPrefs.SetInt("stage", 1);
		}
		if (PlayerPrefs.GetInt("stage") == 1)
		{
			// Each stage branch spawns the ball at its tee, takes its target, stores the tee
			// distance at index hole - 1 and sets par: 3, 2 and 3 for holes 1 to 3.
			tempObj = (GameObject)UnityEngine.Object.Instantiate(ball, new Vector3(-42.9f, -0.558f, -190.4f), Quaternion.identity);
			targetV3 = ref1.transform.position;
			distance[0] = Vector3.Distance(tempObj.transform.position, targetV3);
			hole = 1;
			parOH[0] = 3;
			flag2.SetActive(false);
			flag3.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("stage") == 2)
		{
			tempObj = (GameObject)UnityEngine.Object.Instantiate(ball, new Vector3(-49f, -0.558f, 331f), Quaternion.identity);
			targetV3 = ref2.transform.position;
			distance[1] = Vector3.Distance(tempObj.transform.position, targetV3);
			hole = 2;
			parOH[1] = 2;
			flag1.SetActive(false);
			flag3.SetActive(false);
		}
		else if (PlayerPrefs.GetInt("stage") == 3)
		{
			tempObj = (GameObject)UnityEngine.Object.Instantiate(ball, new Vector3(229.83f, -0.558f, 179.79f), Quaternion.identity);
			targetV3 = ref3.transform.position;
			distance[2] = Vector3.Distance(tempObj.transform.position, targetV3);
			hole = 3;
			parOH[2] = 3;
			flag2.SetActive(false);
			flag1.SetActive(false);
		}
		// GameObject.Find also sees only active objects, so HoleCam must be active at load.
		holeCam = GameObject.Find("HoleCam");
		holeCam.SetActive(false);
	}

	public virtual void Update()
	{
		if (ads_ == null)
		{
			ads_ = GameObject.Find("ads");
		}
		// With timeScale 0 (pause, club chooser, game or round over), all per-frame game logic
		// stops.
		if (Time.timeScale != 0f)
		{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				isGP = true;
				Time.timeScale = 0f;
			}
			// Play the hole announcement once, when the sliding label crosses x 700.
			if (holeLabX < 700f && audioTrig2)
			{
				audioTrig2 = false;
				if (hole == 1)
				{
					GetComponent<AudioSource>().PlayOneShot(holeOneSound, 3f);
				}
				if (hole == 2)
				{
					GetComponent<AudioSource>().PlayOneShot(holeTwoSound, 3f);
				}
				if (hole == 3)
				{
					GetComponent<AudioSource>().PlayOneShot(holeThreeSound, 3f);
				}
			}
			if (parLabX < 700f && audioTrig3)
			{
				audioTrig3 = false;
				if (parOH[hole - 1] == 1)
				{
					GetComponent<AudioSource>().PlayOneShot(parOneSound, 3f);
				}
				if (parOH[hole - 1] == 2)
				{
					GetComponent<AudioSource>().PlayOneShot(parTwoSound, 3f);
				}
				if (parOH[hole - 1] == 3)
				{
					GetComponent<AudioSource>().PlayOneShot(parThreeSound, 3f);
				}
			}
			if (indi == null)
			{
				indi = GameObject.FindWithTag("PPP");
			}
			// Puts the player camera back on the "PCam" pose under the player and starts a fade,
			// ending the putting view.
			if (putReset)
			{
				playerCam.SetActive(false);
				playerCam.transform.position = GameObject.FindWithTag("PCam").transform.position;
				playerCam.transform.rotation = GameObject.FindWithTag("PCam").transform.rotation;
				playerCam.transform.parent = playerObj.transform;
				putting = false;
				fading = true;
				putReset = false;
			}
			if (playerObj == null)
			{
				playerObj = GameObject.FindWithTag("Player");
				anim = (Animator)playerObj.GetComponent(typeof(Animator));
			}
			// The first Reset runs while startFade is 0, so it places the player and indicator
			// without counting a shot.
			if (ballObj == null && GameObject.FindWithTag("ball") != null)
			{
				ballObj = (Ball)GameObject.FindWithTag("ball").GetComponent(typeof(Ball));
				StartCoroutine(Reset());
			}
			// Gives the ball the aim indicator's horizontal forward and left directions. y is
			// zeroed and the vectors are not renormalized, so they are shorter than 1 when the
			// indicator is tilted.
			if (ballObj != null && GameObject.FindWithTag("PPP") != null)
			{
				ballObj.cam_forward = new Vector3(GameObject.FindWithTag("PPP").transform.TransformDirection(Vector3.forward).x, 0f, GameObject.FindWithTag("PPP").transform.TransformDirection(Vector3.forward).z);
				ballObj.cam_left = new Vector3(GameObject.FindWithTag("PPP").transform.TransformDirection(Vector3.left).x, 0f, GameObject.FindWithTag("PPP").transform.TransformDirection(Vector3.left).z);
			}
			// Enters putting when the ball is at rest in the 25 to 50 unit band around the target.
			// At 30 units it switches on; at 20 or 60 it does not.
			if (!ballObj.betShot && Vector3.Distance(targetV3, tempObj.transform.position) < 50f && Vector3.Distance(targetV3, tempObj.transform.position) > 25f && strictOne)
			{
				Debug.Log("turning putting on");
				putting = true;
			}
			// Water: the ball is put back at the tee height used in Start. Below par + 2 strokes
			// the hole is retried through activatePCam and a fade; at par + 2 or more the hole is
			// lost. With par 3, shots 0 to 4 retry and shot 5 loses.
			if (ballObj.isWet && goodToGo)
			{
				Vector3 wetPos = tempObj.transform.position;
				wetPos.y = -0.558f;
				tempObj.transform.position = wetPos;
				if (shot < parOH[hole - 1] + 2)
				{
					guiHold = true;
					oResetBool = false;
					StartCoroutine(activatePCam());
					resetBool = true;
					goodToGo = false;
				}
				else if (shot >= parOH[hole - 1] + 2)
				{
					guiHold = true;
					resetPlayer = false;
					anim.SetBool("putLose", true);
					StartCoroutine(loseRot());
				}
			}
			// The indicator's first child renderer hides during any GUI hold, win, round-over
			// state or while indiStat is false, and shows again only when none of those hold.
			if ((guiHold && indi.transform.GetChild(0).GetComponent<Renderer>().enabled) || ROTrig || ROTrig2 || isRO || !indiStat)
			{
				indi.transform.GetChild(0).GetComponent<Renderer>().enabled = false;
			}
			if (!guiHold && !indi.transform.GetChild(0).GetComponent<Renderer>().enabled && indiStat)
			{
				indi.transform.GetChild(0).GetComponent<Renderer>().enabled = true;
			}
			// As in the water branch, goodToGo keeps the retry from being scheduled again on the
			// next frame; Reset clears outBound after the replay, so its picture shows meanwhile.
			if (ballObj.outBound && goodToGo)
			{
				// Out of bounds has the same par + 2 split as water, tested in the opposite order.
				if (shot >= parOH[hole - 1] + 2)
				{
					guiHold = true;
					resetPlayer = false;
					anim.SetBool("putLose", true);
					StartCoroutine(loseRot());
				}
				else
				{
					guiHold = true;
					oResetBool = false;
					StartCoroutine(activatePCam());
					resetBool = true;
					goodToGo = false;
				}
			}
			// Keeps the player at the ball's height while betShot is false.
			if (!ballObj.betShot)
			{
				float y = GameObject.FindWithTag("ball").transform.position.y;
				Vector3 playerPos = playerObj.transform.position;
				playerPos.y = y;
				playerObj.transform.position = playerPos;
			}
			if (Input.GetMouseButtonDown(0) && !hitBool)
			{
				released = false;
				pressed = true;
				iPositionX = Input.mousePosition.x;
			}
			// Dragging rotates the indicator around the ball at (dx / 2.5) degrees per second, so
			// a 100-pixel drag turns it 40°/s. Presses that start within 300 pixels of the right
			// screen edge, the hit-button side, are ignored. Rotation stops once local yaw leaves
			// 158 to 198 in the direction of the drag.
			if (Input.GetMouseButton(0))
			{
				fPositionX = Input.mousePosition.x;
				if (GameObject.FindWithTag("PPP") != null && !guiHold && iPositionX < Screen.width - 300f)
				{
					if (fPositionX > iPositionX && GameObject.FindWithTag("PPP").transform.localEulerAngles.y < 198f)
					{
						GameObject.FindWithTag("PPP").transform.RotateAround(tempObj.transform.position, Vector3.up, (fPositionX - iPositionX) / 2.5f * Time.deltaTime);
						Debug.Log("left");
					}
					if (fPositionX < iPositionX && GameObject.FindWithTag("PPP").transform.localEulerAngles.y > 158f)
					{
						GameObject.FindWithTag("PPP").transform.RotateAround(tempObj.transform.position, -Vector3.up, (iPositionX - fPositionX) / 2.5f * Time.deltaTime);
						Debug.Log("right");
					}
					if (GameObject.FindWithTag("PPP") != null)
					{
						ballObj.cam_forward = new Vector3(GameObject.FindWithTag("PPP").transform.TransformDirection(Vector3.forward).x, 0f, GameObject.FindWithTag("PPP").transform.TransformDirection(Vector3.forward).z);
						ballObj.cam_left = new Vector3(GameObject.FindWithTag("PPP").transform.TransformDirection(Vector3.left).x, 0f, GameObject.FindWithTag("PPP").transform.TransformDirection(Vector3.left).z);
					}
				}
			}
			if (hitBool && Input.GetMouseButtonUp(0) && pressed)
			{
				released = true;
				pressed = false;
			}
			// Fires the shot: it plays the animation for the club, converts the bar position into
			// ballObj.forceCo, hides the HUD for 4 seconds through boolFalse, and clears the press
			// state so one release fires once.
			if (hitBool && released)
			{
				guiHold2 = true;
				Debug.Log("Hit Button released");
				Debug.Log("power:" + barH);
				if (hitKind == 1)
				{
					if (stickPref == 1)
					{
						anim.SetBool("hitBig", true);
					}
					if (stickPref == 2)
					{
						anim.SetBool("hit", true);
					}
				}
				else if (hitKind == 2)
				{
					anim.SetBool("put", true);
					Debug.Log("hitkind 2");
				}
				ballObj.forceCo = (770f - barH) / 321f * 80f;
				Debug.Log(ballObj.forceCo);
				shotDelay = true;
				StartCoroutine(boolFalse());
				hitBool = false;
				released = false;
				oResetBool = true;
			}
			// Shows only the selected club model. The wood and iron swaps are skipped while
			// batChange is set; the putter swap always applies.
			if (!batChange)
			{
				if (stickPref == 1)
				{
					if (GameObject.FindWithTag("wood") != null && !GameObject.FindWithTag("wood").GetComponent<Renderer>().enabled)
					{
						GameObject.FindWithTag("wood").GetComponent<Renderer>().enabled = true;
						Debug.Log("Putting basic stick");
					}
					if (GameObject.FindWithTag("iron") != null && GameObject.FindWithTag("iron").GetComponent<Renderer>().enabled)
					{
						GameObject.FindWithTag("iron").GetComponent<Renderer>().enabled = false;
					}
					if (GameObject.FindWithTag("putter") != null && GameObject.FindWithTag("putter").GetComponent<Renderer>().enabled)
					{
						GameObject.FindWithTag("putter").GetComponent<Renderer>().enabled = false;
					}
				}
				if (stickPref == 2)
				{
					if (GameObject.FindWithTag("iron") != null && !GameObject.FindWithTag("iron").GetComponent<Renderer>().enabled)
					{
						GameObject.FindWithTag("iron").GetComponent<Renderer>().enabled = true;
					}
					if (GameObject.FindWithTag("wood") != null && GameObject.FindWithTag("wood").GetComponent<Renderer>().enabled)
					{
						GameObject.FindWithTag("wood").GetComponent<Renderer>().enabled = false;
					}
					if (GameObject.FindWithTag("putter") != null && GameObject.FindWithTag("putter").GetComponent<Renderer>().enabled)
					{
						GameObject.FindWithTag("putter").GetComponent<Renderer>().enabled = false;
					}
				}
			}
			if (stickPref == 3)
			{
				if (GameObject.FindWithTag("putter") != null && !GameObject.FindWithTag("putter").GetComponent<Renderer>().enabled)
				{
					GameObject.FindWithTag("putter").GetComponent<Renderer>().enabled = true;
				}
				if (GameObject.FindWithTag("wood") != null && GameObject.FindWithTag("wood").GetComponent<Renderer>().enabled)
				{
					GameObject.FindWithTag("wood").GetComponent<Renderer>().enabled = false;
				}
				if (GameObject.FindWithTag("iron") != null && GameObject.FindWithTag("iron").GetComponent<Renderer>().enabled)
				{
					GameObject.FindWithTag("iron").GetComponent<Renderer>().enabled = false;
				}
			}
			// Reverses the bar at its ends. Because OnGUI moves it in 6-unit steps, it overshoots
			// slightly: from 770 it reaches 446 after 54 steps, giving a force of about 80.7.
			if (barH <= 449f)
			{
				barDown = true;
			}
			if (barH >= 770f)
			{
				barDown = false;
			}
			// End of a shot: the ball is at rest (speed below 1) and no water, win or round-over
			// state is active. Below par + 2 it starts a fade, and the fade then runs Reset;
			// otherwise the hole is lost.
			if (!indiStat && oResetBool && ballObj != null && !ballObj.betShot && resetPlayer && tempObj.GetComponent<Rigidbody>().velocity.magnitude < 1f && !ballObj.isWet && !ROTrig2 && !ROTrig && !isRO)
			{
				Debug.Log("Function Calling");
				resetPlayer = false;
				barH = 770f;
				barPosH = 2f;
				if (shot < parOH[hole - 1] + 2)
				{
					if (!putting)
					{
						fading = true;
					}
					else if (putting)
					{
						fading = true;
					}
					guiHold = true;
				}
				else if (shot >= parOH[hole - 1] + 2)
				{
					guiHold = true;
					resetPlayer = false;
					anim.SetBool("putLose", true);
					StartCoroutine(loseRot());
				}
				Debug.Log("Player reset");
			}
			// Turns the one-frame fade request into a running fade-out.
			if (fading)
			{
				fadeOut = true;
				fading = false;
			}
			if (fadeOut && alpha2 > 0.6f)
			{
				holeLab = false;
			}
			// Clamp01 yields exactly 1, so this equality holds once the fade-out completes. At
			// full black the code switches to the fade-in, shows a solid 1-second black overlay
			// and, except on the first fade, runs Reset unless a rotation camera or putting is
			// active.
			if (fadeOut && alpha2 == 1f)
			{
				holeLab = false;
				fadeOut = false;
				fadeIn = true;
				blackOut = true;
				StartCoroutine(blackOutDel());
				if (startFade == 0)
				{
					resetPlayer = true;
				}
				if (startFade != 0 && !rotCam && !putting)
				{
					StartCoroutine(Reset());
					Debug.Log("fading wala reset");
				}
				// After the first counted stroke, hides the wood2 and iron2 models and restores
				// the selected club.
				if (shot > 1)
				{
					GameObject.FindWithTag("wood2").GetComponent<Renderer>().enabled = false;
					GameObject.FindWithTag("iron2").GetComponent<Renderer>().enabled = false;
					if (stickPref == 1)
					{
						GameObject.FindWithTag("wood").GetComponent<Renderer>().enabled = true;
					}
					if (stickPref == 2)
					{
						GameObject.FindWithTag("iron").GetComponent<Renderer>().enabled = true;
					}
					batChange = false;
				}
				if (startFade != 0)
				{
					stationary = true;
				}
				if (startFade == 0)
				{
					disguise = true;
				}
				// First fade while putting moves the player to the "prePutPos" pose, starts the
				// pre-putt animation and frees the camera. strictOne keeps this to once per hole.
				if (putting && strictOne)
				{
					GameObject.FindWithTag("Player").transform.position = GameObject.FindWithTag("prePutPos").transform.position;
					GameObject.FindWithTag("Player").transform.eulerAngles = GameObject.FindWithTag("prePutPos").transform.eulerAngles;
					anim.SetBool("toIdol", false);
					anim.SetBool("prePut", true);
					playerCam.transform.parent = null;
					Debug.Log("putting rotation");
					playerCam.SetActive(true);
					blackOut = true;
					StartCoroutine(blackOutDel());
					strictOne = false;
				}
			}
			// The HUD returns partway through the fade-in, at alpha below 0.7, except while
			// putting.
			if (fadeIn && alpha < 0.7f && !putting)
			{
				guiHold = false;
			}
			// At the end of the fade-in, restore both alphas for the next fade cycle and drop the
			// par label.
			if (fadeIn && alpha == 0f)
			{
				parLab = false;
				fadeIn = false;
				alpha = 1f;
				alpha2 = 0f;
				postLabels = false;
			}
			// Runs once after the first fade: hides the "BallDis" object, shows the real ball and
			// sets startFade so later resets count strokes.
			if (disguise)
			{
				GameObject.Find("BallDis").SetActive(false);
				tempObj.GetComponent<Renderer>().enabled = true;
				startFade = 1;
				disguise = false;
			}
		}
	}

	public virtual void OnGUI()
	{
		// Screen sizes are ints but divide as floats here; an 800x600 screen gives 0.625 by 0.75.
		float ratio_width = Screen.width / native_width;
		float ratio_height = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(ratio_width, ratio_height, 1f));
		// While the "isAdsWait" pref is 1, nothing is drawn and no button works.
		if (PlayerPrefs.GetInt("isAdsWait") == 1)
		{
			return;
		}
		if (!isGO && !isGP && !isRO && !stickSel && !ROTrig && !ROTrig2)
		{
			// The HUD shows only when the ball is at rest and the game is steady: no shot in
			// flight, no retry, no hold, no penalty picture.
			if (stationary && ballObj != null && !ballObj.betShot && !shotDelay && !ballObj.isWet && !ballObj.outBound && !resetBool && !guiHold && !guiHold2)
			{
				// Pausing also asks the ads object for an interstitial, then freezes time; the
				// pause screen below handles resuming.
				if (GUI.Button(new Rect(13f, 247f, 63f, 61f), string.Empty, pauseBtn))
				{
					if (ads_ != null)
					{
						ads_.SendMessage("ShowInterstitial");
						Debug.Log("ShowInterstitial func is called");
					}
					isGP = true;
					Time.timeScale = 0f;
				}
				GUI.DrawTexture(new Rect(755f, 10f, 517f, 207f), infoTable);
				GUI.Label(new Rect(1130f, 145f, 100f, 100f), score.ToString(), scoreText);
				GUI.Label(new Rect(820f, 91f, 100f, 100f), shot.ToString(), shotText);
				GUI.Label(new Rect(913f, 91f, 100f, 100f), parOH[hole - 1].ToString(), parText);
				GUI.Label(new Rect(1030f, 91f, 100f, 100f), hole.ToString(), holeText);
				GUI.Label(new Rect(1165f, 91f, 100f, 100f), best.ToString(), bestText);
				GUI.DrawTexture(new Rect(10f, 10f, 216f, 194f), profileLogo);
				if (PlayerPrefs.GetInt("playerNum") == 1)
				{
					GUI.DrawTexture(new Rect(25f, 30f, 118f, 118f), avatar1);
				}
				if (PlayerPrefs.GetInt("playerNum") == 3)
				{
					GUI.DrawTexture(new Rect(25f, 30f, 118f, 118f), avatar2);
				}
				if (PlayerPrefs.GetInt("playerNum") == 2)
				{
					GUI.DrawTexture(new Rect(25f, 30f, 118f, 118f), avatar3);
				}
				if (PlayerPrefs.GetInt("playerNum") == 4)
				{
					GUI.DrawTexture(new Rect(25f, 30f, 118f, 118f), avatar4);
				}
				if (windLeft)
				{
					GUI.DrawTexture(new Rect(1073f, 230f, 197f, 64f), windLogo);
				}
				else
				{
					GUI.DrawTexture(new Rect(1073f, 230f, 197f, 64f), windLogo2);
				}
				if (weatherPref == 1)
				{
					GUI.DrawTexture(new Rect(1070f, 15f, 160f, 60f), weather1);
				}
				else if (weatherPref == 2)
				{
					GUI.DrawTexture(new Rect(1070f, 15f, 160f, 60f), weather2);
				}
				else if (weatherPref == 3)
				{
					GUI.DrawTexture(new Rect(1070f, 15f, 160f, 60f), weather3);
				}
				if (landPref == 1)
				{
					GUI.DrawTexture(new Rect(1020f, 67f, 242f, 59f), land1);
				}
				else if (landPref == 2)
				{
					GUI.DrawTexture(new Rect(1020f, 67f, 242f, 59f), land2);
				}
				GUI.Label(new Rect(1130f, 227f, 100f, 100f), wind + " MPH", windText);
				GUI.Label(new Rect(63f, 136f, 100f, 100f), PlayerPrefs.GetString("name"), nameText);
				// Background spans y 455 to 776; the fill is drawn from barH downward, barPosH
				// tall.
				GUI.DrawTexture(new Rect(1236f, 455f, 18f, 321f), powerBarBG);
				GUI.DrawTexture(new Rect(1237f, barH, 18f, barPosH), powerBar);
				// RepeatButton reports true on held GUI events, and OnGUI can run more than once
				// per frame, so the bar speed depends on event count rather than time.
				if (GUI.RepeatButton(new Rect(1044f, 605f, 199f, 191f), string.Empty, hitBtn))
				{
					hitBool = true;
					if (!barDown && barH > 449f)
					{
						barH -= 6f;
						barPosH += 6f;
					}
					if (barDown && barH < 770f)
					{
						barH += 6f;
						barPosH -= 6f;
					}
				}
				// Opening the club chooser freezes time until a Back button restores it.
				if (stickPref == 1)
				{
					if (GUI.Button(new Rect(0f, 590f, 199f, 191f), string.Empty, stickBtn1))
					{
						stickSel = true;
						Time.timeScale = 0f;
					}
				}
				else if (stickPref == 2)
				{
					if (GUI.Button(new Rect(0f, 590f, 199f, 191f), string.Empty, stickBtn2))
					{
						stickSel = true;
						Time.timeScale = 0f;
					}
				}
				else if (stickPref == 3 && GUI.Button(new Rect(0f, 590f, 199f, 191f), string.Empty, stickBtn3))
				{
					stickSel = true;
					Time.timeScale = 0f;
				}
				GUI.Label(new Rect(50f, 705f, 100f, 100f), stickPow + " YD", stickPowText);
			}
			// Penalty pictures stay visible while the flag is set, even with the HUD hidden.
			if (ballObj.isWet)
			{
				GUI.DrawTexture(new Rect(360f, 50f, 541f, 366f), drownTexture);
			}
			if (ballObj.outBound)
			{
				GUI.DrawTexture(new Rect(380f, 50f, 541f, 366f), oobTexture);
			}
			// alpha falls 0.1 per second of accumulated GUI-call time. GUI.color is left at this
			// alpha, so textures drawn later in this call are tinted by it.
			if (fadeIn)
			{
				alpha += fadeDir * 0.1f * Time.deltaTime;
				alpha = Mathf.Clamp01(alpha);
				Color color = GUI.color;
				color.a = alpha;
				GUI.color = color;
				GUI.depth = drawDepth;
				GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), fadeTexture);
			}
			// alpha2 rises at 0.4 per second of GUI-call time; a second fade-out cycle starts from
			// the 0 that fade-in restored.
			if (fadeOut)
			{
				alpha2 -= fadeDir * 0.4f * Time.deltaTime;
				alpha2 = Mathf.Clamp01(alpha2);
				Color color = GUI.color;
				color.a = alpha2;
				GUI.color = color;
				GUI.depth = drawDepth;
				GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), fadeTexture);
			}
		}
		// Opening fade from black at 0.08 per second of GUI-call time; it stops drawing once
		// clamped to exactly 0.
		if (startFadeBool)
		{
			alpha3 -= 0.08f * Time.deltaTime;
			alpha3 = Mathf.Clamp01(alpha3);
			Color color = GUI.color;
			color.a = alpha3;
			GUI.color = color;
			GUI.depth = drawDepth;
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), fadeTexture);
			if (alpha3 == 0f)
			{
				startFadeBool = false;
			}
		}
		// A win is handled once: it plays applause, starts the win animation and SuccessRot,
		// stores the hole score and adds it to the "totalScore" pref. A score of 1250 adds 1250.
		if (ROTrig)
		{
			if (PlayerPrefs.GetInt("soundOff") == 0)
			{
				GetComponent<AudioSource>().PlayOneShot(clap);
			}
			indi.transform.GetChild(0).GetComponent<Renderer>().enabled = false;
			Debug.Log("RoTrgi called");
			ROTrig2 = true;
			anim.SetBool("win", true);
			StartCoroutine(SuccessRot());
			scorePR[hole - 1] = score;
			PlayerPrefs.SetInt("totalScore", (int)(PlayerPrefs.GetInt("totalScore") + scorePR[hole - 1]));
			ROTrig = false;
		}
		if (ROTrig2)
		{
			// Award by strokes against par, with par 3: 1 gives eagle, 2 birdie and 3 par, while 4
			// and 5 share the same picture. From 6 strokes on nothing is drawn.
			if (shot + 2 <= parOH[hole - 1])
			{
				GUI.DrawTexture(new Rect(390f, 50f, 541f, 366f), eagleTexture);
			}
			else if (shot + 1 == parOH[hole - 1])
			{
				GUI.DrawTexture(new Rect(390f, 50f, 541f, 366f), birdTexture);
			}
			else if (shot == parOH[hole - 1])
			{
				GUI.DrawTexture(new Rect(390f, 50f, 541f, 366f), parTexture);
			}
			else if (shot - 1 == parOH[hole - 1])
			{
				GUI.DrawTexture(new Rect(390f, 50f, 541f, 366f), dblBoogiTexture);
			}
			else if (shot - 2 == parOH[hole - 1])
			{
				GUI.DrawTexture(new Rect(390f, 50f, 541f, 366f), dblBoogiTexture);
			}
			resetPlayer = false;
		}
		// The club chooser closes only through the top-level Back button. Each sub-panel's Back
		// returns to the top level with time resumed. Every Back sets backTrig false, and trigRel
		// restores it after 0.25 s, so Back presses in between are ignored.
		if (stickSel)
		{
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), transBG);
			if (!isWood && !isIron && !isPutter)
			{
				GUI.DrawTexture(new Rect(350f, 260f, 591f, 239f), stickBG);
				// Choosing a club sets its swing kind and default yardage; the panel then shows
				// that club's three yardage options.
				if (GUI.Button(new Rect(370f, 280f, 187f, 194f), string.Empty, woodClub))
				{
					isWood = true;
					stickPref = 1;
					hitKind = 1;
					stickPow = 228f;
				}
				if (GUI.Button(new Rect(550f, 280f, 187f, 194f), string.Empty, ironClub))
				{
					isIron = true;
					stickPref = 2;
					hitKind = 1;
					stickPow = 142f;
				}
				if (GUI.Button(new Rect(730f, 280f, 187f, 194f), string.Empty, putter))
				{
					isPutter = true;
					stickPref = 3;
					hitKind = 2;
					stickPow = 5.5f;
				}
				if (GUI.Button(new Rect(550f, 480f, 208f, 70f), string.Empty, backBtn) && backTrig && stickSel && !isWood && !isIron && !isPutter)
				{
					stickSel = false;
					Time.timeScale = 1f;
					StartCoroutine(trigRel());
					backTrig = false;
				}
			}
			if (isWood || isIron || isPutter)
			{
				if (isWood)
				{
					GUI.DrawTexture(new Rect(390f, 260f, 529f, 223f), woodLogo);
					if (GUI.Button(new Rect(630f, 290f, 220f, 50f), string.Empty, YD228))
					{
						BYD228 = true;
						BYD250 = false;
						BYD274 = false;
						BYD142 = false;
						BYD170 = false;
						BYD195 = false;
						BYD5_5 = false;
						BYD8_5 = false;
						BYD13 = false;
						stickPow = 228f;
					}
					if (GUI.Button(new Rect(630f, 347f, 220f, 50f), string.Empty, YD250))
					{
						BYD228 = false;
						BYD250 = true;
						BYD274 = false;
						BYD142 = false;
						BYD170 = false;
						BYD195 = false;
						BYD5_5 = false;
						BYD8_5 = false;
						BYD13 = false;
						stickPow = 250f;
					}
					if (GUI.Button(new Rect(630f, 405f, 220f, 50f), string.Empty, YD274))
					{
						BYD228 = false;
						BYD250 = false;
						BYD274 = true;
						BYD142 = false;
						BYD170 = false;
						BYD195 = false;
						BYD5_5 = false;
						BYD8_5 = false;
						BYD13 = false;
						stickPow = 274f;
					}
					if (BYD228)
					{
						GUI.DrawTexture(new Rect(630f, 290f, 220f, 50f), YDLogo);
					}
					if (BYD250)
					{
						GUI.DrawTexture(new Rect(630f, 347f, 220f, 50f), YDLogo);
					}
					if (BYD274)
					{
						GUI.DrawTexture(new Rect(630f, 405f, 220f, 50f), YDLogo);
					}
					if (GUI.Button(new Rect(550f, 480f, 208f, 70f), string.Empty, backBtn) && backTrig && isWood && !isIron && !isPutter)
					{
						isWood = false;
						Time.timeScale = 1f;
						StartCoroutine(trigRel());
						backTrig = false;
					}
				}
				if (isIron)
				{
					GUI.DrawTexture(new Rect(390f, 260f, 529f, 223f), ironLogo);
					if (GUI.Button(new Rect(630f, 290f, 220f, 50f), string.Empty, YD142))
					{
						BYD228 = false;
						BYD250 = false;
						BYD274 = false;
						BYD142 = true;
						BYD170 = false;
						BYD195 = false;
						BYD5_5 = false;
						BYD8_5 = false;
						BYD13 = false;
						stickPow = 142f;
					}
					if (GUI.Button(new Rect(630f, 347f, 220f, 50f), string.Empty, YD170))
					{
						BYD228 = false;
						BYD250 = false;
						BYD274 = false;
						BYD142 = false;
						BYD170 = true;
						BYD195 = false;
						BYD5_5 = false;
						BYD8_5 = false;
						BYD13 = false;
						stickPow = 170f;
					}
					if (GUI.Button(new Rect(630f, 405f, 220f, 50f), string.Empty, YD195))
					{
						BYD228 = false;
						BYD250 = false;
						BYD274 = false;
						BYD142 = false;
						BYD170 = false;
						BYD195 = true;
						BYD5_5 = false;
						BYD8_5 = false;
						BYD13 = false;
						stickPow = 195f;
					}
					if (BYD142)
					{
						GUI.DrawTexture(new Rect(630f, 290f, 220f, 50f), YDLogo);
					}
					if (BYD170)
					{
						GUI.DrawTexture(new Rect(630f, 347f, 220f, 50f), YDLogo);
					}
					if (BYD195)
					{
						GUI.DrawTexture(new Rect(630f, 405f, 220f, 50f), YDLogo);
					}
					if (GUI.Button(new Rect(550f, 480f, 208f, 70f), string.Empty, backBtn) && backTrig && !isWood && isIron && !isPutter)
					{
						isIron = false;
						Time.timeScale = 1f;
						StartCoroutine(trigRel());
						backTrig = false;
					}
				}
				if (isPutter)
				{
					GUI.DrawTexture(new Rect(390f, 260f, 529f, 223f), putterLogo);
					if (GUI.Button(new Rect(630f, 290f, 220f, 50f), string.Empty, YD5_5))
					{
						BYD228 = false;
						BYD250 = false;
						BYD274 = false;
						BYD142 = false;
						BYD170 = false;
						BYD195 = false;
						BYD5_5 = true;
						BYD8_5 = false;
						BYD13 = false;
						stickPow = 5.5f;
					}
					if (GUI.Button(new Rect(630f, 347f, 220f, 50f), string.Empty, YD8_5))
					{
						BYD228 = false;
						BYD250 = false;
						BYD274 = false;
						BYD142 = false;
						BYD170 = false;
						BYD195 = false;
						BYD5_5 = false;
						BYD8_5 = true;
						BYD13 = false;
						stickPow = 8.5f;
					}
					if (GUI.Button(new Rect(630f, 405f, 220f, 50f), string.Empty, YD13))
					{
						BYD228 = false;
						BYD250 = false;
						BYD274 = false;
						BYD142 = false;
						BYD170 = false;
						BYD195 = false;
						BYD5_5 = false;
						BYD8_5 = false;
						BYD13 = true;
						stickPow = 13f;
					}
					if (BYD5_5)
					{
						GUI.DrawTexture(new Rect(630f, 290f, 220f, 50f), YDLogo);
					}
					if (BYD8_5)
					{
						GUI.DrawTexture(new Rect(630f, 347f, 220f, 50f), YDLogo);
					}
					if (BYD13)
					{
						GUI.DrawTexture(new Rect(630f, 405f, 220f, 50f), YDLogo);
					}
					if (GUI.Button(new Rect(550f, 480f, 208f, 70f), string.Empty, backBtn) && backTrig && !isWood && !isIron && isPutter)
					{
						isPutter = false;
						Time.timeScale = 1f;
						StartCoroutine(trigRel());
						backTrig = false;
					}
				}
			}
		}
		// Solid black cover for the 1 second blackOutDel waits.
		if (blackOut)
		{
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), fadeTexture);
		}
		// Menu and Restart load a scene; Resume only clears the pause and restores time.
		if (isGP && !isGO && !isRO)
		{
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), transBG);
			GUI.DrawTexture(new Rect(0f, 330f, 1280f, 156f), pauseBG);
			if (GUI.Button(new Rect(827f, 360f, 99f, 94f), string.Empty, menuBtn))
			{
				Application.LoadLevel("Menu");
				Time.timeScale = 1f;
			}
			if (GUI.Button(new Rect(949f, 360f, 99f, 94f), string.Empty, restartBtn))
			{
				Application.LoadLevel("GamePlay");
				Time.timeScale = 1f;
			}
			if (GUI.Button(new Rect(1070f, 360f, 99f, 94f), string.Empty, resumeBtn))
			{
				isGP = false;
				Time.timeScale = 1f;
			}
		}
		if (!isGP && isGO && !isRO)
		{
			if (PlayerPrefs.GetInt("soundOff") == 0 && audioTrig)
			{
				GetComponent<AudioSource>().PlayOneShot(lose);
				audioTrig = false;
			}
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), transBG);
			GUI.DrawTexture(new Rect(0f, 330f, 1280f, 156f), GOBG);
			if (GUI.Button(new Rect(827f, 360f, 99f, 94f), string.Empty, menuBtn))
			{
				Application.LoadLevel("Menu");
				Time.timeScale = 1f;
			}
			if (GUI.Button(new Rect(949f, 360f, 99f, 94f), string.Empty, restartBtn))
			{
				Application.LoadLevel("GamePlay");
				Time.timeScale = 1f;
			}
		}
		// Round over freezes time on every call. The first call arms nextTrig through releaseNext,
		// so the full-screen score card accepts a press from then on.
		if (!isGP && !isGO && isRO)
		{
			Time.timeScale = 0f;
			if (PlayerPrefs.GetInt("soundOff") == 0 && audioTrig)
			{
				GetComponent<AudioSource>().PlayOneShot(success);
				audioTrig = false;
			}
			if (nextTrig2)
			{
				releaseNext();
				nextTrig2 = false;
			}
			if (!levelUnlocked)
			{
				if (GUI.Button(new Rect(0f, 0f, native_width, native_height), string.Empty, scoreCard) && nextTrig)
				{
					// Before hole 3, the next press reloads GamePlay and stores stage + 1. After
					// hole 3, the first completion unlocks land 2 and shows the unlock screen;
					// later completions go straight to GamePlay2 with env 2 and menuLaunch 0, so
					// the results arrays are reallocated.
					if (PlayerPrefs.GetInt("stage") < 3)
					{
						Debug.Log("less than 3");
						Time.timeScale = 1f;
						Application.LoadLevel("GamePlay");
						PlayerPrefs.SetInt("stage", PlayerPrefs.GetInt("stage") + 1);
						loading = true;
					}
					else if (PlayerPrefs.GetInt("stage") == 3)
					{
						Debug.Log("equal to 3");
						if (PlayerPrefs.GetInt("land2_Unlock") == 0)
						{
							PlayerPrefs.SetInt("land2_Unlock", 1);
							PlayerPrefs.SetInt("stage", 0);
							levelUnlocked = true;
						}
						else if (PlayerPrefs.GetInt("land2_Unlock") == 1)
						{
							PlayerPrefs.SetInt("stage", 0);
							PlayerPrefs.SetInt("env", 2);
							PlayerPrefs.SetInt("menuLaunch", 0);
							Application.LoadLevel("GamePlay2");
							Time.timeScale = 1f;
							loading = true;
						}
					}
				}
				// One score-card row per hole played: hole 1 at y 255, hole 3 at y 345. Distance
				// is shown halved and rounded, so 300 shows 150. The last column subtracts 100 per
				// drown and per out-of-bounds count: 1200 with one drown shows 1100.
				for (int i = 0; i < hole; i++)
				{
					heightMul = 210 + (i + 1) * 45;
					Debug.Log(i);
					GUI.Label(new Rect(80f, heightMul, 100f, 100f), scorePR[i].ToString(), scoreText2);
					GUI.Label(new Rect(250f, heightMul, 100f, 100f), Mathf.RoundToInt(distance[i] / 2f).ToString(), scoreText2);
					GUI.Label(new Rect(387f, heightMul, 100f, 100f), parOH[i].ToString(), scoreText2);
					if (OOB)
					{
						GUI.Label(new Rect(580f, heightMul, 100f, 100f), "-" + 100 * OOBCount[i], scoreText2);
					}
					else if (!OOB)
					{
						GUI.Label(new Rect(580f, heightMul, 100f, 100f), "0", scoreText2);
					}
					if (drowned)
					{
						GUI.Label(new Rect(865f, heightMul, 100f, 100f), "-" + 100 * drCount[i], scoreText2);
					}
					else if (!drowned)
					{
						GUI.Label(new Rect(865f, heightMul, 100f, 100f), "0", scoreText2);
					}
					GUI.Label(new Rect(1090f, heightMul, 100f, 100f), (scorePR[i] - 100f * drCount[i] - 100f * OOBCount[i]).ToString(), scoreText2);
					if (weatherPref == 1)
					{
						GUI.DrawTexture(new Rect(1040f, 137f, 160f, 60f), weather1);
					}
					else if (weatherPref == 2)
					{
						GUI.DrawTexture(new Rect(1070f, 137f, 160f, 60f), weather2);
					}
					else if (weatherPref == 3)
					{
						GUI.DrawTexture(new Rect(1070f, 137f, 160f, 60f), weather3);
					}
					if (landPref == 1)
					{
						GUI.DrawTexture(new Rect(990f, 190f, 242f, 59f), land1);
					}
					else if (landPref == 2)
					{
						GUI.DrawTexture(new Rect(990f, 190f, 242f, 59f), land2);
					}
					GUI.Label(new Rect(245f, 141f, 100f, 100f), PlayerPrefs.GetString("name"), nameText);
				}
			}
			if (levelUnlocked && !loading)
			{
				GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), transBG);
				GUI.DrawTexture(new Rect(0f, 330f, 1280f, 156f), levelUnlockBG);
				if (GUI.Button(new Rect(917f, 360f, 99f, 94f), string.Empty, unlockMenuBtn))
				{
					Application.LoadLevel("Menu");
					Time.timeScale = 1f;
					loading = true;
				}
				if (GUI.Button(new Rect(1039f, 360f, 99f, 94f), string.Empty, unlockNextBtn))
				{
					PlayerPrefs.SetInt("env", 2);
					PlayerPrefs.SetInt("menuLaunch", 0);
					Application.LoadLevel("GamePlay2");
					Time.timeScale = 1f;
					loading = true;
				}
			}
		}
		if (loading)
		{
			GUI.DrawTexture(new Rect(0f, 0f, native_width, native_height), loadingBG);
		}
		// Each call that still moves the label starts another TurnLabelOff. The first of those
		// hides the label 4.5 scaled seconds after it began sliding.
		if (holeLab && !isGP)
		{
			if (hole == 1)
			{
				GUI.DrawTexture(new Rect(holeLabX, 300f, 279f, 127f), hole1Lab);
			}
			if (hole == 2)
			{
				GUI.DrawTexture(new Rect(holeLabX, 300f, 279f, 127f), hole2Lab);
			}
			if (hole == 3)
			{
				GUI.DrawTexture(new Rect(holeLabX, 300f, 279f, 127f), hole3Lab);
			}
			if (holeLabX > 530f)
			{
				holeLabX -= 5f;
				StartCoroutine(TurnLabelOff());
			}
			if (holeLabX < -260f)
			{
				holeLab = false;
			}
		}
		// Par label, raised by blackOutDel only before the second stroke, so it appears at the
		// start of a hole.
		if (parLab && !isGP)
		{
			if (parOH[hole - 1] == 1)
			{
				GUI.DrawTexture(new Rect(parLabX, 300f, 341f, 125f), par1Lab);
			}
			if (parOH[hole - 1] == 2)
			{
				GUI.DrawTexture(new Rect(parLabX, 300f, 341f, 125f), par2Lab);
			}
			if (parOH[hole - 1] == 3)
			{
				GUI.DrawTexture(new Rect(parLabX, 300f, 341f, 125f), par3Lab);
			}
			if (parLabX > 460f)
			{
				parLabX -= 6f;
				StartCoroutine(TurnLabelOff());
			}
			if (parLabX < -260f)
			{
				parLab = false;
			}
		}
	}

	public virtual void placeBalls()
	{
	}

	/// <summary>
	/// Clears every swing and putt animation bool 0.5 s after release, then ends shotDelay 3.5 s
	/// later.
	/// </summary>
	public virtual IEnumerator boolFalse()
	{
		yield return new WaitForSeconds(0.5f);
		anim.SetBool("hit", false);
		anim.SetBool("put", false);
		anim.SetBool("hitSlow", false);
		anim.SetBool("hitBig", false);
		yield return new WaitForSeconds(3.5f);
		shotDelay = false;
	}

	/// <summary>
	/// Counts a stroke once the opening fade has passed. In normal play it awards score and 50
	/// money, then stands the player at "resetPos" facing the target and resets the indicator. In a
	/// retry it returns the ball to its last position and clears the penalty flags. If the ball is
	/// wet or out of bounds while resetBool is false, only the common tail runs.
	/// </summary>
	public virtual IEnumerator Reset()
	{
		Debug.Log("Reset Called");
		if (startFade != 0)
		{
			shot++;
			indiStat = true;
		}
		if (!ballObj.isWet && !ballObj.outBound && !resetBool)
		{
			// Money is added only for counted strokes after the first that Ball did not mark as
			// badShot.
			if (shot > 1)
			{
				if (!ballObj.badShot)
				{
					money += 50;
				}
				// Shot length is measured only from the second counted shot on, as the
				// straight-line distance from where the ball was hit to where it lies. It adds 3
				// points per world unit, truncated to an int: a 40-unit shot adds 120.
				shotLength = Vector3.Distance(ballObj.lastPos, ballObj.transform.position);
				score = (int)(score + shotLength * 3f);
				Debug.Log("Distance: " + shotLength);
			}
			Debug.Log(" No water");
			anim.SetBool("toIdol", true);
			anim.SetBool("prePut", false);
			GameObject.FindWithTag("MainCamera").transform.LookAt(targetV3);
			yield return new WaitForSeconds(0.5f);
			GameObject.FindWithTag("Player").transform.position = GameObject.FindWithTag("resetPos").transform.position;
			GameObject.FindWithTag("Player").transform.eulerAngles = GameObject.FindWithTag("resetPos").transform.eulerAngles;
			float y = GameObject.FindWithTag("ball").transform.position.y;
			Vector3 playerPos = playerObj.transform.position;
			playerPos.y = y;
			playerObj.transform.position = playerPos;
			// Faces the player at the target with pitch and roll zeroed, then turns it 80 degrees
			// further in yaw.
			GameObject.FindWithTag("Player").transform.LookAt(targetV3);
			Vector3 angles = GameObject.FindWithTag("Player").transform.eulerAngles;
			angles.x = 0f;
			GameObject.FindWithTag("Player").transform.eulerAngles = angles;
			angles = GameObject.FindWithTag("Player").transform.eulerAngles;
			angles.y += 80f;
			GameObject.FindWithTag("Player").transform.eulerAngles = angles;
			angles = GameObject.FindWithTag("Player").transform.eulerAngles;
			angles.z = 0f;
			GameObject.FindWithTag("Player").transform.eulerAngles = angles;
			if (GameObject.FindWithTag("PPP") != null)
			{
				indi.transform.position = GameObject.FindWithTag("indicPos").transform.position;
				indi.transform.localEulerAngles = GameObject.FindWithTag("indicPos").transform.localEulerAngles;
				Debug.Log("Indi Pos : " + GameObject.FindWithTag("PPP").transform.localEulerAngles.y);
			}
			Debug.Log("indi reset to : " + indi.transform.localEulerAngles.y + " " + ballObj.camTop + " " + ballObj.camDown);
			// Allowed aiming band is the indicator's yaw ±20: 180 gives 160 to 200.
			ballObj.camDown = indi.transform.localEulerAngles.y - 20f;
			ballObj.camTop = indi.transform.localEulerAngles.y + 20f;
		}
		else if (resetBool)
		{
			// Retry: the ball goes back to where it was hit from, with physics and rendering
			// re-enabled, before the player is repositioned.
			tempObj.transform.position = ballObj.lastPos;
			tempObj.GetComponent<Rigidbody>().isKinematic = false;
			tempObj.GetComponent<Renderer>().enabled = true;
			GameObject.FindWithTag("MainCamera").transform.LookAt(targetV3);
			yield return new WaitForSeconds(0.5f);
			GameObject.FindWithTag("Player").transform.position = GameObject.FindWithTag("resetPos").transform.position;
			GameObject.FindWithTag("Player").transform.eulerAngles = GameObject.FindWithTag("resetPos").transform.eulerAngles;
			float y2 = GameObject.FindWithTag("ball").transform.position.y;
			Vector3 playerPos2 = playerObj.transform.position;
			playerPos2.y = y2;
			playerObj.transform.position = playerPos2;
			GameObject.FindWithTag("Player").transform.LookAt(targetV3);
			Vector3 angles2 = GameObject.FindWithTag("Player").transform.eulerAngles;
			angles2.x = 0f;
			GameObject.FindWithTag("Player").transform.eulerAngles = angles2;
			angles2 = GameObject.FindWithTag("Player").transform.eulerAngles;
			angles2.y += 80f;
			GameObject.FindWithTag("Player").transform.eulerAngles = angles2;
			angles2 = GameObject.FindWithTag("Player").transform.eulerAngles;
			angles2.z = 0f;
			GameObject.FindWithTag("Player").transform.eulerAngles = angles2;
			yield return new WaitForSeconds(1f);
			indi.transform.position = GameObject.FindWithTag("indicPos").transform.position;
			indi.transform.localEulerAngles = GameObject.FindWithTag("indicPos").transform.localEulerAngles;
			ballObj.camDown = indi.transform.localEulerAngles.y - 20f;
			ballObj.camTop = indi.transform.localEulerAngles.y + 20f;
			// The penalty flags are cleared only after 1.5 s. The water and out-of-bounds checks
			// in Update are also held off by goodToGo until the line below.
			resetBool = false;
			drowned = false;
			ballObj.isWet = false;
			ballObj.outBound = false;
		}
		// Common tail: re-arms the water and out-of-bounds checks and empties the power bar. 1 s
		// later it returns the animator to idle and lets the HUD show.
		goodToGo = true;
		postShotTrig = false;
		barH = 770f;
		barPosH = 2f;
		yield return new WaitForSeconds(1f);
		anim.SetBool("prePut", false);
		anim.SetBool("toIdol", false);
		postX = 1280;
		postX2 = 0;
		guiHold2 = false;
	}

	/// <summary>
	/// Re-arms the chooser's Back buttons; it relies on time having been resumed just before it
	/// starts.
	/// </summary>
	public virtual IEnumerator trigRel()
	{
		Debug.Log("Release");
		yield return new WaitForSeconds(0.25f);
		backTrig = true;
	}

	/// <summary>
	/// Lets the round-over score card accept a press.
	/// </summary>
	public virtual void releaseNext()
	{
		nextTrig = true;
	}

	public virtual void prePutRot()
	{
		playerCam.transform.parent = null;
		playerCam.SetActive(true);
	}

	/// <summary>
	/// Retry camera sequence. At 1 s the camera is freed and shown; at 2.2 s a fade starts, whose
	/// full black triggers Reset. At 3.5 s the camera hides and the player idles; at 5.5 s the
	/// camera is reattached at the "PCam" pose.
	/// </summary>
	public virtual IEnumerator activatePCam()
	{
		Debug.Log("Rotation Camera");
		yield return new WaitForSeconds(1f);
		playerCam.transform.parent = null;
		Debug.Log("Normal rotation");
		playerCam.SetActive(true);
		yield return new WaitForSeconds(1.2f);
		fading = true;
		yield return new WaitForSeconds(1.3f);
		playerCam.SetActive(false);
		guiHold = true;
		anim.SetBool("toIdol", true);
		anim.SetBool("badShot", false);
		anim.SetBool("badShot1", false);
		yield return new WaitForSeconds(2f);
		playerCam.transform.position = GameObject.FindWithTag("PCam").transform.position;
		playerCam.transform.rotation = GameObject.FindWithTag("PCam").transform.rotation;
		playerCam.transform.parent = playerObj.transform;
	}

	/// <summary>
	/// After a win, shows the free camera for 5 s, then ROTRigger brings up the round-over screen
	/// 1.5 s later.
	/// </summary>
	public virtual IEnumerator SuccessRot()
	{
		playerCam.transform.parent = null;
		playerCam.SetActive(true);
		yield return new WaitForSeconds(5f);
		StartCoroutine(ROTRigger());
	}

	/// <summary>
	/// After a loss, shows the free camera for 5 s, then opens game over, requests a video ad and
	/// freezes time.
	/// </summary>
	public virtual IEnumerator loseRot()
	{
		playerCam.transform.parent = null;
		playerCam.SetActive(true);
		yield return new WaitForSeconds(5f);
		isGO = true;
		if (ads_ != null)
		{
			ads_.SendMessage("showVideoAd");
			Debug.Log("showVideoAd func is called");
		}
		Time.timeScale = 0f;
	}

	public virtual IEnumerator ROTRigger()
	{
		Debug.Log("inside ROTrig");
		yield return new WaitForSeconds(1.5f);
		ROTrig2 = false;
		isRO = true;
		if (ads_ != null)
		{
			ads_.SendMessage("ShowInterstitial");
			Debug.Log("ShowInterstitial func is called");
		}
	}

	/// <summary>
	/// Ends the black cover after 1 s and shows the par label only while fewer than 2 strokes are
	/// counted.
	/// </summary>
	public virtual IEnumerator blackOutDel()
	{
		yield return new WaitForSeconds(1f);
		blackOut = false;
		if (shot < 2)
		{
			parLab = true;
		}
	}

	/// <summary>
	/// Hides both labels 4.5 scaled seconds after it starts, whatever their position.
	/// </summary>
	public virtual IEnumerator TurnLabelOff()
	{
		yield return new WaitForSeconds(4.5f);
		if (parLab)
		{
			parLab = false;
		}
		if (holeLab)
		{
			holeLab = false;
		}
	}

	public virtual void Main()
	{
	}
}
