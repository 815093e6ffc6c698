/*
 * Runs one hole of a nine-hole golf round in a Unity scene. Start reads the stage from
 * PlayerPrefs, spawns the ball at that hole's tee, shows the chosen player model and the one
 * matching flag, and stores par and tee-to-flag distance in static arrays that survive scene
 * reloads. Update drives play on each unpaused frame: it finds the ball and player, turns the aim
 * indicator by mouse drag, fires a shot when the hit button is let go, and reacts to the Ball
 * component's water, out-of-bounds and at-rest flags by starting camera coroutines or a screen
 * fade. OnGUI draws the HUD, power bar, club picker, fades and the pause, loss and score-card
 * panels in 1280x800 coordinates, and turns clicks into state flags. The two loops and the
 * coroutines talk through shared fields such as fading, guiHold, resetBool and goodToGo. Each
 * reset runs in a fixed order: fade out to full cover, then Reset or the putting setup, then fade
 * back in and release the HUD.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

/// <summary>
/// Holds all per-hole state as instance fields that Update, OnGUI and the coroutines read and write
/// across frames. The static result arrays below are the only part that outlives a scene reload,
/// which lets the score card list every hole played so far.
/// </summary>
[System.Serializable]
public class GameController2 : MonoBehaviour
{
    /// <summary>
    /// Design resolution for every GUI rectangle in this class. OnGUI scales it to the real screen
    /// through GUI.matrix, so all coordinates here are in this 1280 by 800 space.
    /// </summary>
    private float native_width = 1280;
    private float native_height = 800;

    public Texture hole1Lab, hole2Lab, hole3Lab, hole4Lab, hole5Lab, hole6Lab, hole7Lab, hole8Lab, hole9Lab;
    public Texture par1Lab, par2Lab, par3Lab, par4Lab;

    /// <summary>
    /// Horizontal GUI positions of the sliding hole and par labels. Both start at the right edge
    /// (1280) and OnGUI moves them left on each call. Update plays the matching voice clip once a
    /// position drops below 700.
    /// </summary>
    public float holeLabX=1280, parLabX=1280;
    public bool holeLab, parLab;

    public AudioClip holeOneSound, holeTwoSound, holeThreeSound, holeFourSound, holeFiveSound, holeSixSound, holeSevenSound, holeEightSound, holeNineSound;
    /// <summary>
    /// One-shot guards for the hole and par voice clips. Update clears each one after playing its
    /// clip and nothing here sets them back, so each clip plays once per scene load.
    /// </summary>
    public bool audioTrig2=true, audioTrig3=true;

    public AudioClip parOneSound, parTwoSound, parThreeSound, parFourSound;

    public Texture congrats;
    public bool gameEnd;

    public GUIStyle unlockMenuBtn, unlockRestartBtn;

    //player and hole objects
    public GameObject player1, player2, player3, player4;
    public GameObject playerCam, holeCam;

    public  GameObject ball;
    public  GameObject tempObj;
    public GameObject flag1, flag2, flag3, flag4, flag5, flag6, flag7, flag8, flag9;
    public GameObject ref1, ref2, ref3, ref4, ref5, ref6, ref7, ref8, ref9;
    public GameObject heymedi;

    /// <summary>
    /// Flag position for the current hole, taken in Start from ref1 to ref9. It sets the tee
    /// distance, the putting range check and every LookAt that turns the camera and player toward
    /// the hole.
    /// </summary>
    public Vector3 targetV3;
    public Ball ballObj;
    int checkNum;

    /// <summary>
    /// Mouse state for firing. pressed is set on a button-down seen while hitBool is still false;
    /// Update runs before OnGUI sets hitBool in the same frame. released is set only on the
    /// matching button-up, so a shot needs a full click.
    /// </summary>
    bool pressed;
    bool released;
    /// <summary>
    /// Set by the hit RepeatButton in OnGUI while it is held. Together with released it tells
    /// Update to fire the shot, and Update clears it after firing.
    /// </summary>
    public bool hitBool;

    GameObject playerObj;
    Animator anim;
    /// <summary>
    /// When true and the ball has settled, Update's oResetBool block empties the power bar and
    /// starts the between-shot fade. It is set by the first fade's completion step and is public.
    /// That block clears it as it runs, and the result overlay keeps it off.
    /// </summary>
    public bool resetPlayer=false;

    Vector3 lookPos;
    float angle;

    /// <summary>
    /// Panel states read by OnGUI. isGP is set by Escape or the pause button and freezes time. isGO
    /// is set by loseRot after a lost hole, and isRO by ROTRigger after the hole is finished. Each
    /// one hides the HUD.
    /// </summary>
    public bool isGP;
    public bool isGO;
    public bool isRO;
    /// <summary>
    /// ROTrig is a one-shot request that OnGUI handles by saving the score and starting the win
    /// animation. ROTrig2 then stays true while the result image shows, until ROTRigger clears it.
    /// </summary>
    public bool ROTrig, ROTrig2;
    public GUIStyle scoreCard;

    public bool rotCam;

    public RaycastHit hit;
    Vector3 forward2;

    /// <summary>
    /// True from the moment a shot fires until boolFalse clears it 4 seconds later. While it is
    /// true the HUD and hit button are hidden.
    /// </summary>
    public bool shotDelay;
    int shotCount=0;

    /// <summary>
    /// nextTrig lets the score card's full-screen button advance the stage. nextTrig2 makes OnGUI
    /// call releaseNext only once, when the result panel first draws.
    /// </summary>
    bool nextTrig, nextTrig2;

    public bool postShotTrig;

    /// <summary>
    /// resetBool marks a penalty replay in progress: it sends Reset down its replay branch and
    /// hides the HUD until Reset clears it. oResetBool gates Update's settle check. The water and
    /// out-of-bounds paths clear it, and each fired shot sets it again.
    /// </summary>
    public bool resetBool;
    public bool oResetBool=true;

    public Vector3 playerRotX, playerPosX, camRotX, camPosX;

    //textures
    public Texture loadingBG;
    public bool loading;

    public Vector3 ballPos;

    /// <summary>
    /// Cleared by the water and out-of-bounds branches in Update and set again at the end of Reset.
    /// While it is false, a ball still flagged wet or out of bounds is not handled a second time.
    /// </summary>
    bool goodToGo=true;

    public GUIStyle scoreText2;

    //result score page variables
    [NonSerialized]
    public static float[] scorePR;
    /// <summary>
    /// Tee-to-flag distance per hole, at index hole minus one. Start fills only the current hole's
    /// entry, and the score card shows it halved and rounded. Like the other static arrays here, it
    /// is created only when the menuLaunch preference is 0, so entries for earlier holes remain
    /// after each reload.
    /// </summary>
    [NonSerialized]
    public static float[] distance;
    /// <summary>
    /// Par per hole at index hole minus one, written by Start with values from 2 to 4 across the
    /// nine stages. The loss threshold, the result image, the par label and the score card all read
    /// it.
    /// </summary>
    [NonSerialized]
    public static int[] parOH;
    [NonSerialized]
    public static int[] shotOH;
    /// <summary>
    /// drowned and OOB switch the score card's penalty columns between minus 100 times the per-hole
    /// count and a plain 0. Reset's replay branch clears drowned.
    /// </summary>
    [NonSerialized]
    public static bool drowned;
    [NonSerialized]
    public static bool OOB;
    /// <summary>
    /// Per-hole penalty counts. The net score column subtracts 100 for each one, whatever the
    /// drowned and OOB flags show. Example: a score of 350 with one water count and no
    /// out-of-bounds count nets 250.
    /// </summary>
    [NonSerialized]
    public static int[] drCount, OOBCount;

    /// <summary>
    /// Y position of the score-card row being drawn, recomputed inside the row loop.
    /// </summary>
    public int heightMul;

    public GUIStyle distanceText;

    public Texture drownTexture, oobTexture, parTexture, birdTexture, dblBoogiTexture, eagleTexture;

    public GUIStyle hitBtn;
    /// <summary>
    /// 1 for a full swing, 2 for a putt. Picking the putter sets 2, picking wood or iron sets 1,
    /// and the fire step in Update chooses the animation by it.
    /// </summary>
    public int hitKind;
    public Texture powerBarBG, powerBar, hitDir;
    /// <summary>
    /// barH is the top edge of the filled power bar and barPosH is its height. They move in
    /// opposite 3-unit steps between 770 (empty) and 449 (full), so their sum stays at 770 after
    /// Start or 772 after Reset. The shot force is derived from barH alone.
    /// </summary>
    public float barH=770, barPosH=2;
    /// <summary>
    /// Direction of the power bar. Update sets it once barH reaches 449 and clears it once barH is
    /// back at 770, so holding the hit button makes the bar rise and fall repeatedly.
    /// </summary>
    public bool barDown;

    public Texture pauseBG, ROBG, GOBG;

    public GUIStyle pauseBtn, resumeBtn, nextBtn, restartBtn, menuBtn;

    public Texture infoTable, profileLogo, avatar1, avatar2, avatar3, avatar4, windLogo, windLogo2;
    /// <summary>
    /// Picks which wind arrow image the HUD shows. Start chooses it at random, along with the wind
    /// speed.
    /// </summary>
    public bool windLeft;

    public GUIStyle stickBtn1, stickBtn2, stickBtn3, stickPowText;
    /// <summary>
    /// Selected club: 1 wood, 2 iron, 3 putter. It picks the club button image, the visible club
    /// model and, for swings, the hit animation.
    /// </summary>
    public int stickPref;
    /// <summary>
    /// Raised by 50 in Reset for each counted shot that the ball did not flag as bad.
    /// </summary>
    public int money;

    public Texture weather1, weather2, weather3, land1, land2;

    public int weatherPref, landPref;
   
    public GUIStyle moneyText, shotText, parText, bestText, holeText, scoreText, windText, nameText;
    /// <summary>
    /// shot counts the strokes Reset has counted on this hole and is compared against par for the
    /// loss and result checks.
    /// </summary>
    int shot, PAR, best;
    public int hole;
    /// <summary>
    /// score is built up in Reset from shot distances and copied into scorePR when the hole is
    /// finished. wind is the 1 to 5 speed shown on the HUD.
    /// </summary>
    int score, wind;

    /// <summary>
    /// stickSel keeps the club picker open. backTrig stays false for 0.25 s after a back press in
    /// the picker, so a second press during that time is ignored.
    /// </summary>
    public bool stickSel, backTrig=true;
    public GUIStyle backBtn;

    public GUIStyle woodClub, ironClub, putter;
    public Texture stickBG, transBG;

    public bool isWood, isIron, isPutter;
    public Texture woodLogo, ironLogo, putterLogo;
    /// <summary>
    /// Distance value shown beside the club button with a YD suffix. It is set by the club and
    /// distance buttons in the picker.
    /// </summary>
    public float stickPow;

    //power texts
    public GUIStyle YD228, YD250, YD274, YD142, YD170, YD195, YD5_5, YD8_5, YD13;
    public Texture YDLogo;
    /// <summary>
    /// Marks which distance button is selected. Each button sets its own flag and clears the other
    /// eight, so at most one logo overlay draws.
    /// </summary>
    public bool BYD228, BYD250, BYD274, BYD142, BYD170, BYD195, BYD5_5, BYD8_5, BYD13;

    public GameObject indi;

    public AudioClip success, clap, lose;

    bool audioTrig = true;

    public Texture2D fadeTexture;
    public float fadeSpeed = 0.1f;
    public int drawDepth = -1000;
    /// <summary>
    /// alpha is the fade-in cover opacity, going from 1 down to 0. alpha2 is the fade-out opacity,
    /// going from 0 up to 1. alpha3 is the scene-start cover.
    /// </summary>
    public float alpha = 1.0f, alpha2, alpha3=1;
    /// <summary>
    /// Stays at -1, so the fade-in step lowers alpha, while the fade-out step, which subtracts it,
    /// raises alpha2.
    /// </summary>
    int fadeDir = -1;

    /// <summary>
    /// fading is a request any code can raise. Update turns it into fadeOut, and when alpha2
    /// reaches 1 the completion step switches over to fadeIn.
    /// </summary>
    public bool fadeIn, fadeOut, fading;

    /// <summary>
    /// Set when the first fade completes. The disguise step in Update then deactivates the object
    /// named BallDis, shows the ball's renderer and sets startFade to 1.
    /// </summary>
    public bool disguise;

    //guiHold
    public bool guiHold = true;
    /// <summary>
    /// 0 until the first fade completes, then 1. While it is 0, Reset does not count a shot, and a
    /// fade completion sets resetPlayer and disguise instead of starting Reset.
    /// </summary>
    int startFade;

    /// <summary>
    /// Must be true for the HUD to draw. It starts true, and each later fade completion sets it
    /// again.
    /// </summary>
    public bool stationary = true;

    public GUIStyle niceText, awardText;

    public bool postLabels;

    /// <summary>
    /// Start positions for the post-shot labels. Reset and PostLabelShow put them back to 1280 and
    /// 0.
    /// </summary>
    public int postX = 1280, postX2;
    public TextMesh test;

    public bool eventCalled;
    /// <summary>
    /// True once the ball rests 25 to 50 units from the flag. The next fade then places the player
    /// for a putt, and the HUD stays held after that fade until putReset clears this flag.
    /// </summary>
    public bool putting;
    public bool putReset;

    /// <summary>
    /// Allows the putting switch and the putt setup once per hole. Start sets it, and the putt
    /// setup clears it.
    /// </summary>
    public bool strictOne = true;
    /// <summary>
    /// While true, Update stops forcing the wood and iron renderers. A fade completion after more
    /// than one counted shot clears it.
    /// </summary>
    public bool batChange;

    public float shotLength;

    /// <summary>
    /// Scene-start fade from black. It is cleared once alpha3 reaches 0.
    /// </summary>
    public bool startFadeBool = true;

    /// <summary>
    /// Allows the aim indicator to show. It is false until Reset first counts a shot.
    /// </summary>
    public bool indiStat;

    /// <summary>
    /// Draws the fade texture for the 1 second that blackOutDel waits, covering the moves made when
    /// a fade completes.
    /// </summary>
    public bool blackOut;
    /// <summary>
    /// Hides the HUD from the moment a shot fires until Reset finishes.
    /// </summary>
    public bool guiHold2;

    /// <summary>
    /// Mouse x at press time and on the current frame, in screen pixels. Their difference sets the
    /// aim rotation speed.
    /// </summary>
    float iPositionX, fPositionX;

    /// <summary>
    /// Looked up by name in Update while null. The pause button, loseRot and ROTRigger send it
    /// messages by method name.
    /// </summary>
    public GameObject ads_;

    AutoAim autoAim;

    // Use this for initialization
	public virtual void Start ()
    {
        // Records the isPlayedOnce preference and resets timeScale, so a scene loaded from a
        // frozen panel starts running.
        PlayerPrefs.SetInt("isPlayedOnce", 1);

        Time.timeScale = 1;
        holeLab = true;
        // Starts this object's AudioSource clip unless the soundOff preference is nonzero.
        if(PlayerPrefs.GetInt("soundOff")==0)
            GetComponent<AudioSource>().Play();

        // The static result arrays are created only when menuLaunch is 0, and the flag is then set
        // to 1. Reloading this scene for the next stage therefore keeps the earlier holes'
        // entries. The game-end restart button sets menuLaunch back to 0.
        if(PlayerPrefs.GetInt("menuLaunch")==0)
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

        // Sets the global physics gravity to -40 on y. The setting stays in effect for scenes
        // loaded afterwards.
        Physics.gravity = new Vector3(0, -40, 0);
        // Resets the per-hole one-shot flags: strictOne allows one putting switch, nextTrig2
        // allows one releaseNext call, and hitKind starts as a full swing.
        strictOne = true;
        hitKind = 1;
        nextTrig2 = true;
        nextTrig = false;

        // Random.Range with integer bounds excludes the upper bound, so this yields 1 or 2, an
        // even pick of wind side. The speed below is likewise 1 to 5.
        if (UnityEngine.Random.Range(1, 3) == 1)
            windLeft = false;
        else
            windLeft = true;

        wind = UnityEngine.Random.Range(1, 6);
        shotDelay = false;
        backTrig = true;

        // Every hole starts with the wood at 228 and the club picker closed.
        stickPref = 1;
        stickPow = 228;
        stickSel = false;
        isWood = false;
        isIron = false;
        isPutter = false;

        // Empty power bar: top edge at 770 with zero height.
        barH = 770;
        barPosH = 0;

        // Environment and weather choices pick which HUD and score-card icons draw.
        landPref = PlayerPrefs.GetInt("env");
        weatherPref = PlayerPrefs.GetInt("weather");

        // The playerNum preference maps 1, 2, 3, 4 to player1, player3, player2, player4. OnGUI's
        // avatar choice uses the same crossing: 2 shows avatar3 and 3 shows avatar2.
        if (PlayerPrefs.GetInt("playerNum") == 1) 
            player1.SetActive(true);

        if (PlayerPrefs.GetInt("playerNum") == 2)
            player3.SetActive(true);

        if (PlayerPrefs.GetInt("playerNum") == 3)
            player2.SetActive(true);

        if (PlayerPrefs.GetInt("playerNum") == 4)
            player4.SetActive(true);

        // The player camera is found by tag before it is disabled, because FindWithTag does not
        // return inactive objects. It stays off until a camera coroutine enables it.
        playerCam = GameObject.FindWithTag("PCamObj");
        playerCam.SetActive(false);

        // Stage 0, whether unset or written by the game-end restart, is stored as 1 before the
        // branches below read it.
        if (PlayerPrefs.GetInt("stage") == 0) PlayerPrefs.SetInt("stage",1);

        // Each stage branch follows the same steps. It spawns the ball at that hole's tee, takes
        // the flag position from the matching ref object, and stores the tee distance and par at
        // index hole minus one. It then hides the other eight flags and puts the player on the
        // resetPos marker. No branch runs for a stage above 9.
        if (PlayerPrefs.GetInt("stage") == 1)
        {
            Debug.Log("Stage 1");
            // Stage 1 example: par 4 goes into parOH[0], and distance[0] is the straight-line
            // distance from this tee to ref1.
            tempObj = Instantiate(ball, new Vector3(-719.1202f, 0.221719f, -545.3631f), Quaternion.identity) as GameObject;

            targetV3 = ref1.transform.position;
            distance[0] = Vector3.Distance(tempObj.transform.position, targetV3);
            hole = 1;
            parOH[0] = 4;

            flag2.SetActive(false);
            flag3.SetActive(false);
            flag4.SetActive(false);
            flag5.SetActive(false);
            flag6.SetActive(false);
            flag7.SetActive(false);
            flag8.SetActive(false);
            flag9.SetActive(false);

            GameObject player = GameObject.FindWithTag("Player");
            GameObject resetPos = GameObject.FindWithTag("resetPos");

            // Copies the resetPos marker's pose to the player, so the first Reset starts from a
            // known stance.
            player.transform.position = resetPos.transform.position;
            player.transform.rotation = resetPos.transform.rotation;

        }


        else if (PlayerPrefs.GetInt("stage") == 2)
        {
            tempObj = Instantiate(ball, new Vector3(-393.4349f, 0.23f, 387.8866f), Quaternion.identity) as GameObject;

            SmoothFollow.target = tempObj.transform;

            targetV3 = ref2.transform.position;
            distance[1] = Vector3.Distance(tempObj.transform.position, targetV3);
            hole = 2;
            parOH[1] = 2;

            flag1.SetActive(false);
            flag3.SetActive(false);
            flag4.SetActive(false);
            flag5.SetActive(false);
            flag6.SetActive(false);
            flag7.SetActive(false);
            flag8.SetActive(false);
            flag9.SetActive(false);

            GameObject player = GameObject.FindWithTag("Player");
            GameObject resetPos = GameObject.FindWithTag("resetPos");

            player.transform.position = resetPos.transform.position;
            player.transform.rotation = resetPos.transform.rotation;
        }


        else if (PlayerPrefs.GetInt("stage") == 3)
        {
            tempObj = Instantiate(ball, new Vector3(-412.1816f, 0.24f, -435.7973f), Quaternion.identity) as GameObject;
            SmoothFollow.target = tempObj.transform;

            targetV3 = ref3.transform.position;
            distance[2] = Vector3.Distance(tempObj.transform.position, targetV3);
            hole = 3;
            parOH[2] = 3;

            flag2.SetActive(false);
            flag1.SetActive(false);
            flag4.SetActive(false);
            flag5.SetActive(false);
            flag6.SetActive(false);
            flag7.SetActive(false);
            flag8.SetActive(false);
            flag9.SetActive(false);

            GameObject player = GameObject.FindWithTag("Player");
            GameObject resetPos = GameObject.FindWithTag("resetPos");

            player.transform.position = resetPos.transform.position;
            player.transform.rotation = resetPos.transform.rotation;
        }

        else if (PlayerPrefs.GetInt("stage") == 4)
        {
            tempObj = Instantiate(ball, new Vector3(-159.6f, 0.24f, -97.9f), Quaternion.identity) as GameObject;
            SmoothFollow.target = tempObj.transform;

            targetV3 = ref4.transform.position;
            distance[3] = Vector3.Distance(tempObj.transform.position, targetV3);
            hole = 4;
            parOH[3] = 3;

            flag1.SetActive(false);
            flag3.SetActive(false);
            flag5.SetActive(false);
            flag2.SetActive(false);
            flag6.SetActive(false);
            flag7.SetActive(false);
            flag8.SetActive(false);
            flag9.SetActive(false);

            GameObject player = GameObject.FindWithTag("Player");
            GameObject resetPos = GameObject.FindWithTag("resetPos");

            player.transform.position = resetPos.transform.position;
            player.transform.rotation = resetPos.transform.rotation;
        }

        else if (PlayerPrefs.GetInt("stage") == 5)
        {
            tempObj = Instantiate(ball, new Vector3(-277.8342f, 0.24f, 69.04208f), Quaternion.identity) as GameObject;
            SmoothFollow.target = tempObj.transform;

            targetV3 = ref5.transform.position;
            distance[4] = Vector3.Distance(tempObj.transform.position, targetV3);
            hole = 5;
            parOH[4] = 2;

            flag2.SetActive(false);
            flag1.SetActive(false);
            flag4.SetActive(false);
            flag6.SetActive(false);
            flag3.SetActive(false);
            flag7.SetActive(false);
            flag8.SetActive(false);
            flag9.SetActive(false);

            GameObject player = GameObject.FindWithTag("Player");
            GameObject resetPos = GameObject.FindWithTag("resetPos");

            player.transform.position = resetPos.transform.position;
            player.transform.rotation = resetPos.transform.rotation;
        }

        else if (PlayerPrefs.GetInt("stage") == 6)
        {
            tempObj = Instantiate(ball, new Vector3(-175.8927f, 0.24f, 540.4912f), Quaternion.identity) as GameObject;
            SmoothFollow.target = tempObj.transform;

            targetV3 = ref6.transform.position;
            distance[5] = Vector3.Distance(tempObj.transform.position, targetV3);
            hole = 6;
            parOH[5] = 4;

            flag2.SetActive(false);
            flag1.SetActive(false);
            flag4.SetActive(false);
            flag5.SetActive(false);
            flag3.SetActive(false);
            flag7.SetActive(false);
            flag8.SetActive(false);
            flag9.SetActive(false);

            GameObject player = GameObject.FindWithTag("Player");
            GameObject resetPos = GameObject.FindWithTag("resetPos");

            player.transform.position = resetPos.transform.position;
            player.transform.rotation = resetPos.transform.rotation;
        }
        else if (PlayerPrefs.GetInt("stage") == 7)
        {
            tempObj = Instantiate(ball, new Vector3(-175.8927f, 0.24f, 540.4912f), Quaternion.identity) as GameObject;
            SmoothFollow.target = tempObj.transform;

            targetV3 = ref7.transform.position;
            distance[6] = Vector3.Distance(tempObj.transform.position, targetV3);
            hole = 7;
            parOH[6] = 3;

            flag2.SetActive(false);
            flag1.SetActive(false);
            flag4.SetActive(false);
            flag5.SetActive(false);
            flag3.SetActive(false);
            flag6.SetActive(false);
            flag8.SetActive(false);
            flag9.SetActive(false);

            GameObject player = GameObject.FindWithTag("Player");
            GameObject resetPos = GameObject.FindWithTag("resetPos");

            player.transform.position = resetPos.transform.position;
            player.transform.rotation = resetPos.transform.rotation;
        }

        else if (PlayerPrefs.GetInt("stage") == 8)
        {
            tempObj = Instantiate(ball, new Vector3(-170, 0.2316392f, 222), Quaternion.identity) as GameObject;
            SmoothFollow.target = tempObj.transform;

            targetV3 = ref8.transform.position;
            distance[7] = Vector3.Distance(tempObj.transform.position, targetV3);

            hole = 8;
            parOH[7] = 4;

            flag2.SetActive(false);
            flag1.SetActive(false);
            flag4.SetActive(false);
            flag5.SetActive(false);
            flag3.SetActive(false);
            flag7.SetActive(false);
            flag6.SetActive(false);
            flag9.SetActive(false);

            GameObject player = GameObject.FindWithTag("Player");
            GameObject resetPos = GameObject.FindWithTag("resetPos");

            player.transform.position = resetPos.transform.position;
            player.transform.rotation = resetPos.transform.rotation;
        }

        else if (PlayerPrefs.GetInt("stage") == 9)
        {
            tempObj = Instantiate(ball, new Vector3(-704.8f, 0.24f, -544.4f), Quaternion.identity) as GameObject;
            SmoothFollow.target = tempObj.transform;

            targetV3 = ref9.transform.position;
            distance[8] = Vector3.Distance(tempObj.transform.position, targetV3);
            hole = 9;
            parOH[8] = 4;

            flag2.SetActive(false);
            flag1.SetActive(false);
            flag4.SetActive(false);
            flag5.SetActive(false);
            flag3.SetActive(false);
            flag7.SetActive(false);
            flag8.SetActive(false);
            flag6.SetActive(false);

            GameObject player = GameObject.FindWithTag("Player");
            GameObject resetPos = GameObject.FindWithTag("resetPos");

            player.transform.position = resetPos.transform.position;
            player.transform.rotation = resetPos.transform.rotation;
        }

        // HoleCam is looked up while still active, for the same reason as the player camera, then
        // hidden.
        holeCam = GameObject.Find("HoleCam");

        holeCam.SetActive(false);
	}

    /// <summary>
    /// Runs the per-frame play logic, all of it skipped while timeScale is 0. The pause, loss,
    /// result and club panels therefore freeze it, and only OnGUI's buttons can resume play.
    /// Lookups come first, then ball-state reactions, then input, then the fade state machine,
    /// whose steps feed each other across frames.
    /// </summary>
    public virtual void Update()
    {
        if (ads_ == null) ads_ = GameObject.Find("ads");

        if (UnityEngine.Time.timeScale != 0)
        {
            // Escape opens the same pause panel as the HUD button, but without the interstitial
            // message.
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                isGP = true;
                Time.timeScale = 0;
            }

            // Plays the hole-number voice once the sliding label passes x 700. At 9.5 per OnGUI
            // step that happens after 62 steps, since 1280 minus 589 is 691.
            if (holeLabX < 700 && audioTrig2)
            {
                audioTrig2 = false;

                if (hole == 1) GetComponent<AudioSource>().PlayOneShot(holeOneSound, 3f);
                if (hole == 2) GetComponent<AudioSource>().PlayOneShot(holeTwoSound, 3f);
                if (hole == 3) GetComponent<AudioSource>().PlayOneShot(holeThreeSound, 3f);
                if (hole == 4) GetComponent<AudioSource>().PlayOneShot(holeFourSound, 3f);
                if (hole == 5) GetComponent<AudioSource>().PlayOneShot(holeFiveSound, 3f);
                if (hole == 6) GetComponent<AudioSource>().PlayOneShot(holeSixSound, 3f);
                if (hole == 7) GetComponent<AudioSource>().PlayOneShot(holeSevenSound, 3f);
                if (hole == 8) GetComponent<AudioSource>().PlayOneShot(holeEightSound, 3f);
                if (hole == 9) GetComponent<AudioSource>().PlayOneShot(holeNineSound, 3f);
            }

            // Same for the par voice, chosen by this hole's par. At 10 per step the par label
            // passes 700 after 59 steps.
            if (parLabX < 700 && audioTrig3)
            {
                audioTrig3 = false;

                if (parOH[hole - 1] == 1) GetComponent<AudioSource>().PlayOneShot(parOneSound, 3f);
                if (parOH[hole - 1] == 2) GetComponent<AudioSource>().PlayOneShot(parTwoSound, 3f);
                if (parOH[hole - 1] == 3) GetComponent<AudioSource>().PlayOneShot(parThreeSound, 3f);
                if (parOH[hole - 1] == 4) GetComponent<AudioSource>().PlayOneShot(parFourSound, 3f);
            }

            // The aim indicator, tagged PPP, is looked up on each frame until it is found.
            if (indi == null)
                indi = GameObject.FindWithTag("PPP") as GameObject;

            // putReset is a public request. It puts the player camera back on its PCam marker
            // under the player, ends putting mode and starts a fade.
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

            // The player and its Animator are cached on first use. The Player tag finds the model
            // that Start activated.
            if (playerObj == null)
            {
                playerObj = (GameObject)GameObject.FindWithTag("Player");
                anim = (Animator)playerObj.GetComponent(typeof(Animator));
            }

            // When the ball is first found, Reset runs with startFade still 0. It places the
            // player and the aim indicator without counting a shot.
            if (ballObj == null && GameObject.FindWithTag("ball") != null)
            {
                ballObj = (Ball)GameObject.FindWithTag("ball").GetComponent(typeof(Ball));
                StartCoroutine(Reset());
            }

            // Feeds the ball the aim indicator's forward and left directions, flattened to the
            // ground plane by setting y to 0.
            if (ballObj != null && GameObject.FindWithTag("PPP") != null)
            {
                ballObj.cam_forward = new Vector3(GameObject.FindWithTag("PPP").transform.TransformDirection(Vector3.forward).x, 0, GameObject.FindWithTag("PPP").transform.TransformDirection(Vector3.forward).z);
                ballObj.cam_left = new Vector3(GameObject.FindWithTag("PPP").transform.TransformDirection(Vector3.left).x, 0, GameObject.FindWithTag("PPP").transform.TransformDirection(Vector3.left).z);
            }

            // Putting switch: while the ball is not mid-shot (betShot false) and lies strictly
            // between 25 and 50 units from the flag, putting turns on. strictOne limits this to
            // the first time per hole. A ball resting 30 units away qualifies; one at 60 or at 20
            // does not.
            if ((!ballObj.betShot)&& (Vector3.Distance(targetV3, tempObj.transform.position)<50) && (Vector3.Distance(targetV3, tempObj.transform.position) > 25) && strictOne)
            {
                Debug.Log("turning putting on");
                putting = true;
            }

            // Water: the ball is held at y 0.244, and then either the hole is lost or a replay of
            // the penalty starts.
            if (ballObj.isWet && goodToGo)
            {
                Vector3 ballPosVec = tempObj.transform.position;

                ballPosVec.y = 0.244f;
                tempObj.transform.position = ballPosVec;

                // Loss threshold: with par 4, a ball landing in water on shot 6 or later ends the
                // hole through loseRot, while on shot 5 it is replayed.
                if (shot >= parOH[hole - 1] + 2)
                {
                    guiHold = true;
                    resetPlayer = false;
                    anim.SetBool("putLose", true);
                    StartCoroutine(loseRot());
                }

                else
                {
                    // Replay path: activatePCam shows the player camera and later raises fading.
                    // The fade completion then runs Reset, which sees resetBool and puts the ball
                    // back at lastPos.
                    guiHold = true;
                    oResetBool = false;
                    StartCoroutine(activatePCam());
                    resetBool = true;
                    goodToGo = false;
                }

            }

            // Hides the aim indicator's first child renderer while guiHold is set. The rule below
            // shows it again only when guiHold is clear and indiStat is set.
            if (guiHold && ((indi.transform.GetChild(0).GetComponent<Renderer>().enabled == true)||(ROTrig || ROTrig2 || isRO || !indiStat)))
            {
                indi.transform.GetChild(0).GetComponent<Renderer>().enabled = false;
            }

            if (!guiHold && !(indi.transform.GetChild(0).GetComponent<Renderer>().enabled) && indiStat)
            {
                indi.transform.GetChild(0).GetComponent<Renderer>().enabled = true;
            }

            // Out of bounds uses the same loss threshold and replay path as water, but leaves the
            // ball's height alone.
            if (ballObj.outBound && goodToGo)
            {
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
                    // goodToGo keeps the coroutine to one start; Reset sees resetBool, takes the
                    // replay path from lastPos and clears outBound, so its picture shows meanwhile.
                    goodToGo = false;
                }
            }

            // While the ball is at rest, the player's height follows the ball's, keeping the
            // player's own x and z.
            if (!(ballObj.betShot))
            {
                var ballY = GameObject.FindWithTag("ball").transform.position.y;
                var playerX = playerObj.transform.position.x;
                var playerZ = playerObj.transform.position.z;
                Vector3 playerPos;

                playerPos.y = ballY;
                playerPos.x = playerX;
                playerPos.z = playerZ;

                playerObj.transform.position = playerPos;
            }

            // Aiming and firing share mouse button 0. The press position is stored here, held
            // drags turn the indicator, and the release completes a shot only if the hit button
            // was held.
            if (Input.GetMouseButtonDown(0))
            {
                if (!hitBool)
                {
                    released = false;
                    pressed = true;

                    iPositionX = Input.mousePosition.x;
                }
            }

            if (Input.GetMouseButton(0))
            {
                fPositionX = Input.mousePosition.x;

                if (GameObject.FindWithTag("PPP") != null)
                {
                    if (!guiHold)
                    {
                        // Presses that start within 300 screen pixels of the right edge, where the
                        // hit button sits, skip aiming.
                        if(iPositionX < (Screen.width -300))
                        { 
                        // Rotation speed is the drag distance divided by 2.5, in degrees per
                        // second. Dragging 250 pixels right turns the indicator around the ball at
                        // 100 degrees a second. Each direction stops at its bound: local yaw 198
                        // one way and 158 the other.
                        if (fPositionX > iPositionX)
                        {
                            if (GameObject.FindWithTag("PPP").transform.localEulerAngles.y < 198)
                            {
                                GameObject.FindWithTag("PPP").transform.RotateAround(tempObj.transform.position, Vector3.up,  (((fPositionX - iPositionX) / 2.5f)*Time.deltaTime));
                                Debug.Log("left");
                            }
                        }

                        if (fPositionX < iPositionX)
                        {
                            if (GameObject.FindWithTag("PPP").transform.localEulerAngles.y > 158)
                            {
                                GameObject.FindWithTag("PPP").transform.RotateAround(tempObj.transform.position, -Vector3.up, (((iPositionX - fPositionX) / 2.5f) * Time.deltaTime));
                                Debug.Log("right");
                            }
                        }
                          }

                        if (GameObject.FindWithTag("PPP") != null)
                        {
                            ballObj.cam_forward = new Vector3(GameObject.FindWithTag("PPP").transform.TransformDirection(Vector3.forward).x, 0, GameObject.FindWithTag("PPP").transform.TransformDirection(Vector3.forward).z);
                            ballObj.cam_left = new Vector3(GameObject.FindWithTag("PPP").transform.TransformDirection(Vector3.left).x, 0, GameObject.FindWithTag("PPP").transform.TransformDirection(Vector3.left).z);
                        }
                    }
                }

            }

            if (Input.GetMouseButtonUp(0))
            {
                if (pressed)
                {
                    released = true;
                    pressed = false;
                }
            }

            // Fires the shot. The animation is chosen by hitKind and club, and the ball's force
            // comes from the bar position.
            if (hitBool && released)
            {
                guiHold2 = true;
                Debug.Log("Hit Button released");
                Debug.Log("power:" + barH);
                if (hitKind == 1)
                {
                    if (stickPref == 1) anim.SetBool("hitBig", true);
                    if (stickPref == 2) anim.SetBool("hit", true);
                }
                else if (hitKind == 2)
                {
                    anim.SetBool("put", true);
                    Debug.Log("hitkind 2");
                }

                // Force scales linearly from 0 at an empty bar (barH 770) to 80 at a full one
                // (barH 449), since 770 minus 449 is 321. A half bar at barH 609.5 gives 40.
                ballObj.forceCo = (((770 - barH) / 321)*80);
                Debug.Log(ballObj.forceCo);
                // shotDelay hides the HUD until boolFalse clears it, and oResetBool re-arms the
                // settle check for when the ball stops.
                shotDelay = true;
                StartCoroutine(boolFalse());
                hitBool = false;
                released = false;
                oResetBool = true;
            }

            // Keeps only the current club's model visible, checking each renderer before writing
            // it. The putter case sits outside the batChange check, so it applies whatever
            // batChange holds.
            if(!batChange)
            { 
            if (stickPref == 1)
            {
                if (GameObject.FindWithTag("wood") != null && !(GameObject.FindWithTag("wood").GetComponent<Renderer>().enabled))
                    GameObject.FindWithTag("wood").GetComponent<Renderer>().enabled = true;

                if (GameObject.FindWithTag("iron") != null && GameObject.FindWithTag("iron").GetComponent<Renderer>().enabled==true)
                    GameObject.FindWithTag("iron").GetComponent<Renderer>().enabled = false;

                if (GameObject.FindWithTag("putter") != null && GameObject.FindWithTag("putter").GetComponent<Renderer>().enabled == true)
                    GameObject.FindWithTag("putter").GetComponent<Renderer>().enabled = false;

            }

            if (stickPref == 2)
            {
                if (GameObject.FindWithTag("iron") != null && !(GameObject.FindWithTag("iron").GetComponent<Renderer>().enabled))
                    GameObject.FindWithTag("iron").GetComponent<Renderer>().enabled = true;
                if (GameObject.FindWithTag("wood") != null && GameObject.FindWithTag("wood").GetComponent<Renderer>().enabled == true)
                    GameObject.FindWithTag("wood").GetComponent<Renderer>().enabled = false;

                    if (GameObject.FindWithTag("putter") != null && GameObject.FindWithTag("putter").GetComponent<Renderer>().enabled == true)
                        GameObject.FindWithTag("putter").GetComponent<Renderer>().enabled = false;
                }
            }

            if (stickPref == 3)
              {
                        if (GameObject.FindWithTag("putter") != null && !(GameObject.FindWithTag("putter").GetComponent<Renderer>().enabled))
                            GameObject.FindWithTag("putter").GetComponent<Renderer>().enabled = true;
                        if (GameObject.FindWithTag("wood") != null && GameObject.FindWithTag("wood").GetComponent<Renderer>().enabled == true)
                            GameObject.FindWithTag("wood").GetComponent<Renderer>().enabled = false;

                        if (GameObject.FindWithTag("iron") != null && GameObject.FindWithTag("iron").GetComponent<Renderer>().enabled == true)
                            GameObject.FindWithTag("iron").GetComponent<Renderer>().enabled = false;
              }
            

            // Turns the power bar around at its ends. OnGUI moves it in steps of 3, so from 770 it
            // reaches exactly 449 after 107 steps.
            if (barH <= 449) barDown = true;
            if (barH >= 770) barDown = false;

            // Settle check. It passes once the ball is not mid-shot, resetPlayer is set, the
            // ball's speed is under 1 and it is dry, and no result is pending. The bar is then
            // emptied and either the between-shot fade starts or, at par plus 2 shots or more, the
            // hole is lost.
            if (oResetBool)
            {
                if (ballObj != null)
                {
                    if (!ballObj.betShot)
                    {
                        if (resetPlayer)
                        {
                            if (tempObj.GetComponent<Rigidbody>().velocity.magnitude < 1 && !ballObj.isWet)
                            {
                                if(!ROTrig2 && !ROTrig && !isRO)
                                { 
                                Debug.Log("Function Calling");
                                resetPlayer = false;
                                barH = 770;
                                barPosH = 2;
                                if (shot < parOH[hole - 1] + 2)
                                {
                                    if (!putting)
                                    {
                                        Debug.Log("player reset wala fading");

                                        fading = true;

                                        
                                    }
                                    else if (putting)
                                        fading = true;

                                    guiHold = true;


                                }
                                else if (shot >= parOH[hole - 1] + 2)
                                {
                                    guiHold = true;
                                    resetPlayer = false;
                                    anim.SetBool("putLose", true);
                                    StartCoroutine(loseRot());
                                }
                            }
                                Debug.Log("Player reset");
                            }
                        }
                    }

                }
            }

            // Fade state machine, one step per frame. A fading request starts the fade-out. When
            // OnGUI's alpha2 reaches exactly 1 (Clamp01 pins it there), the screen is covered and
            // the moves below happen out of sight.
            if (fading)
            {
                fadeOut = true;
                fading = false;
            }

            if (fadeOut==true && alpha2 == 1)
            {
                holeLab = false;
                fadeOut = false;
                fadeIn = true;

                // blackOut keeps the screen covered for 1 second while those moves settle.
                // blackOutDel also raises the par label while fewer than 2 shots are counted.
                blackOut = true;
                StartCoroutine(blackOutDel());
                // The first completed fade (startFade 0) only arms resetPlayer and the disguise
                // swap. Later ones run Reset, which counts the shot, unless the camera is rotating
                // or a putt is being set up.
                if (startFade == 0) resetPlayer = true;

                if (startFade != 0)
                {
                    if (!rotCam && !putting)
                    {
                        StartCoroutine(Reset());
                        Debug.Log("fading wala reset");
                    }
                }

                // When more than one shot has been counted, this hides the wood2 and iron2 models
                // and shows the chosen club again. Clearing batChange hands club visibility back
                // to Update.
                if (shot > 1)
                {
                    GameObject.FindWithTag("wood2").GetComponent<Renderer>().enabled = false;
                    GameObject.FindWithTag("iron2").GetComponent<Renderer>().enabled = false;

                    if (stickPref == 1) GameObject.FindWithTag("wood").GetComponent<Renderer>().enabled = true;
                    if (stickPref == 2) GameObject.FindWithTag("iron").GetComponent<Renderer>().enabled = true;

                    batChange = false;
                }

                if (startFade != 0) stationary = true;
                if (startFade == 0) disguise = true;

                // One-time putt setup for this hole. The player moves to the prePutPos marker, the
                // animator switches to prePut, and the player camera is detached and shown.
                // Clearing strictOne stops this from repeating.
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

            // Fade-in releases the HUD once alpha falls under 0.7, before the cover is fully gone.
            // In putting mode the HUD stays held.
            if (fadeIn == true && alpha < 0.7f && !putting)
                guiHold = false;

            // End of fade-in: both alphas go back to their start values, so the next fading
            // request begins from a clear screen. The par label is taken down here too.
            if (fadeIn == true && alpha == 0)
            {
                parLab = false;
                fadeIn = false;
                if (!putting) guiHold = false;
                alpha = 1;
                alpha2 = 0;

                postLabels = false;
                
                
            }

            // Runs in the same frame as the first fade completion, so startFade becomes 1 and
            // every later fade goes through Reset.
            if (disguise)
            {
                GameObject.Find("BallDis").SetActive(false);
                tempObj.GetComponent<Renderer>().enabled = true;
                startFade = 1;
                disguise = false;
            }
        }
    }

    /// <summary>
    /// Draws all on-screen UI in 1280 by 800 design coordinates on each GUI event. It also advances
    /// the fades, the power bar and the label slides, so these move per OnGUI call rather than per
    /// frame.
    /// </summary>
    public virtual void OnGUI()
    {
        // Scale factors from design size to the screen. On 1920 by 1200 both are 1.5; on 2560 by
        // 1440 they are 2 and 1.8, so the layout stretches rather than letterboxes.
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1));

        // While the isAdsWait preference is 1, nothing is drawn and no button, fade or label
        // advances.
        if (PlayerPrefs.GetInt("isAdsWait") == 1) return;

        // The HUD, penalty images and fades draw only while no panel, picker or result state is
        // active.
        if (!isGO && !isGP && !isRO && !stickSel && !ROTrig && !ROTrig2 )
        {
            if (stationary)
            {
                // The HUD and its buttons appear only while the ball is at rest and in play and no
                // shot, replay or hold is in progress, so the hit button cannot be pressed
                // mid-shot.
                if (ballObj != null && !ballObj.betShot && !shotDelay && !ballObj.isWet && !ballObj.outBound && !resetBool && !guiHold && !guiHold2)
                {
                    // The pause button also asks the ads object for an interstitial before
                    // freezing time.
                    if (GUI.Button(new Rect(13, 247, 63, 61), string.Empty, pauseBtn))
                    {
                        if (ads_ != null)
                        {
                            ads_.SendMessage("ShowInterstitial");
                            Debug.Log("ShowInterstitial func is called");
                        }
                        isGP = true;
                        Time.timeScale = 0;
                    }

                    GUI.DrawTexture(new Rect(755, 10, 517, 207), infoTable);
                    GUI.Label(new Rect(1130, 145, 100, 100), score + string.Empty, scoreText);
                    GUI.Label(new Rect(820, 91, 100, 100), shot + string.Empty, shotText);
                    // The par figure reads this hole's parOH entry.
                    GUI.Label(new Rect(913, 91, 100, 100), parOH[(hole - 1)] + string.Empty, parText);
                    GUI.Label(new Rect(1030, 91, 100, 100), hole + string.Empty, holeText);
                    GUI.Label(new Rect(1165, 91, 100, 100), best + string.Empty, bestText);
                    GUI.DrawTexture(new Rect(10, 10, 216, 194), profileLogo);
                    if (PlayerPrefs.GetInt("playerNum") == 1) GUI.DrawTexture(new Rect(25, 30, 118, 118), avatar1);
                    if (PlayerPrefs.GetInt("playerNum") == 3) GUI.DrawTexture(new Rect(25, 30, 118, 118), avatar2);
                    if (PlayerPrefs.GetInt("playerNum") == 2) GUI.DrawTexture(new Rect(25, 30, 118, 118), avatar3);
                    if (PlayerPrefs.GetInt("playerNum") == 4) GUI.DrawTexture(new Rect(25, 30, 118, 118), avatar4);
                    if (windLeft) GUI.DrawTexture(new Rect(1073, 230, 197, 64), windLogo);
                    else GUI.DrawTexture(new Rect(1073, 230, 197, 64), windLogo2);

                    if (weatherPref == 1) GUI.DrawTexture(new Rect(1070, 15, 160, 60), weather1);
                    else if (weatherPref == 2) GUI.DrawTexture(new Rect(1070, 15, 160, 60), weather2);
                    else if (weatherPref == 3) GUI.DrawTexture(new Rect(1070, 15, 160, 60), weather3);

                    if (landPref == 1) GUI.DrawTexture(new Rect(1020, 67, 242, 59), land1);
                    else if (landPref == 2) GUI.DrawTexture(new Rect(1020, 67, 242, 59), land2);


                    GUI.Label(new Rect(1130, 227, 100, 100), wind + " MPH", windText);

                    GUI.Label(new Rect(63, 136, 100, 100), string.Empty + PlayerPrefs.GetString("name"), nameText);

                    // The power bar background spans y 455 to 776. The fill is drawn from barH
                    // downward with height barPosH, so it grows upward as barH falls.
                    GUI.DrawTexture(new Rect(1236, 455, 18, 321), powerBarBG);
                    GUI.DrawTexture(new Rect(1237, barH, 18, barPosH), powerBar);

                    // RepeatButton keeps returning true while held, so the bar moves 3 units per
                    // such call. hitBool records that the hit button is in use, and Update fires
                    // when the mouse is let go.
                    if (GUI.RepeatButton(new Rect(1044, 605, 199, 191), string.Empty, hitBtn))
                    {
                        hitBool = true;

                        if (!barDown)
                        {
                            if (barH > 449)
                            {
                                barH -= 3;
                                barPosH += 3;
                            }
                        }

                        if (barDown)
                        {
                            if (barH < 770)
                            {
                                barH += 3;
                                barPosH -= 3;
                            }
                        }
                    }

                    // The club button shows the current club's image and opens the picker,
                    // freezing time while it is open.
                    if (stickPref == 1)
                    {
                        if (GUI.Button(new Rect(0, 590, 199, 191), string.Empty, stickBtn1))
                        {
                            stickSel = true;
                            Time.timeScale = 0;
                        }
                    }

                    else if (stickPref == 2)
                    {
                        if (GUI.Button(new Rect(0, 590, 199, 191), string.Empty, stickBtn2))
                        {
                            stickSel = true;
                            Time.timeScale = 0;
                        }
                    }

                    else if (stickPref == 3)
                    {
                        if (GUI.Button(new Rect(0, 590, 199, 191), string.Empty, stickBtn3))
                        {
                            stickSel = true;
                            Time.timeScale = 0;
                        }
                    }

                    GUI.Label(new Rect(50, 705, 100, 100), stickPow + " YD", stickPowText);

                }
            }

            // Penalty images show while the ball is flagged wet or out of bounds, through the
            // replay wait.
            if (ballObj.isWet)
                GUI.DrawTexture(new Rect(360, 50, 541, 366), drownTexture);
            if (ballObj.outBound)
                GUI.DrawTexture(new Rect(360, 50, 541, 366), oobTexture);

            // Fade-in: with fadeDir at -1, each call lowers alpha by 0.1 times deltaTime, about
            // 0.0017 per call at 60 frames per second. GUI.color keeps that alpha for the rest of
            // this call.
            if (fadeIn)
            {
                alpha = (alpha + fadeDir * 0.1f * Time.deltaTime);
                alpha = Mathf.Clamp01(alpha);

                Color guiColor = GUI.color;
                guiColor.a = alpha;
                GUI.color = guiColor;
                GUI.depth = drawDepth;
                GUI.DrawTexture(new Rect(0, 0, native_width, native_height), fadeTexture);
            }

            // Fade-out raises alpha2 by 0.4 times deltaTime per call, four times the fade-in rate.
            // Clamp01 then holds it at exactly 1 for Update's completion check.
            if (fadeOut)
            {
                alpha2 = (alpha2 - fadeDir * 0.4f * Time.deltaTime);
                alpha2 = Mathf.Clamp01(alpha2);

                Color guiColor = GUI.color;
                guiColor.a = alpha2;
                GUI.color = guiColor;
                GUI.depth = drawDepth;
                GUI.DrawTexture(new Rect(0, 0, native_width, native_height), fadeTexture);
            }
        }

        // Scene-start cover: alpha3 falls from 1 by 0.08 times deltaTime per call, and the flag
        // clears when it hits 0.
        if(startFadeBool)
        {
            alpha3 = (alpha3 - 0.08f * Time.deltaTime);
            alpha3 = Mathf.Clamp01(alpha3);

            Color guiColor = GUI.color;
            guiColor.a = alpha3;
            GUI.color = guiColor;
            GUI.depth = drawDepth;
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), fadeTexture);

            if (alpha3 == 0) startFadeBool = false;
        }

        // One-time hole completion. It plays the clap, starts the win animation and SuccessRot,
        // saves this hole's score into scorePR, and adds it to the totalScore preference. Clearing
        // ROTrig keeps the total from being added twice.
        if (ROTrig)
        {
            if(PlayerPrefs.GetInt("soundOff")==0)
                GetComponent<AudioSource>().PlayOneShot(clap, 1);
            Debug.Log("RoTrgi called");
            ROTrig2 = true;
            anim.SetBool("win", true);
            StartCoroutine(SuccessRot());
            scorePR[(hole - 1)] = score;
            PlayerPrefs.SetInt("totalScore", PlayerPrefs.GetInt("totalScore") + (int)scorePR[(hole - 1)]);
            ROTrig = false;
        }

        if (ROTrig2)
        {

            // Result image from strokes against par. With par 4: 2 or fewer shows eagleTexture, 3
            // shows birdTexture, 4 shows parTexture, 5 or 6 show dblBoogiTexture, and 7 or more
            // show none.
            if (shot + 2 <= parOH[hole - 1])
                GUI.DrawTexture(new Rect(390, 50, 541, 366), eagleTexture);
            else if (shot + 1 == parOH[hole - 1])
                GUI.DrawTexture(new Rect(390, 50, 541, 366), birdTexture);
            else if (shot == parOH[hole - 1])
                GUI.DrawTexture(new Rect(390, 50, 541, 366), parTexture);
            else if (shot - 1 == parOH[hole - 1])
                GUI.DrawTexture(new Rect(390, 50, 541, 366), dblBoogiTexture);
            else if (shot - 2 == parOH[hole - 1])
                GUI.DrawTexture(new Rect(390, 50, 541, 366), dblBoogiTexture);

            // While the result shows, resetPlayer is held off and scorePR keeps tracking score.
            resetPlayer = false;

            scorePR[(hole - 1)] = score;
        }

        // Club picker, a two-level panel over a dim backdrop. The first level picks wood, iron or
        // putter and sets that club's default distance and hitKind. The second level lists three
        // distances for the chosen club.
        if (stickSel)
        {
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), transBG);
            if (!isWood && !isIron && !isPutter)
            {
                GUI.DrawTexture(new Rect(350, 260, 591, 239), stickBG);

                if (GUI.Button(new Rect(370, 280, 187, 194), string.Empty, woodClub))
                {
                        isWood = true;
                        stickPref = 1;
                        hitKind = 1;
                        stickPow = 228;
                }


                if (GUI.Button(new Rect(550, 280, 187, 194), string.Empty, ironClub))
                {
                    
                        isIron = true;
                        stickPref = 2;
                        hitKind = 1;
                        stickPow = 142;

                }

                if (GUI.Button(new Rect(730, 280, 187, 194), string.Empty, putter))
                {

                        isPutter = true;
                        stickPref = 3;
                        hitKind = 2;
                        stickPow = 5.5f;

                }

                // Back on the first level closes the picker and restarts time. trigRel re-enables
                // back presses 0.25 s later.
                if (GUI.Button(new Rect(550, 480, 208, 70), string.Empty, backBtn))
                {
                    if (backTrig && stickSel && !isWood && !isIron && !isPutter)
                    {
                        stickSel = false;
                        Time.timeScale = 1;
                        StartCoroutine(trigRel());
                        backTrig = false;
                    }
                }
            }

            if (isWood || isIron || isPutter)
            {
                if (isWood)
                {
                    GUI.DrawTexture(new Rect(390, 260, 529, 223), woodLogo);
                    // Each distance button sets stickPow and marks itself in the BYD flags, which
                    // the logo overlays below read.
                    if(GUI.Button(new Rect(630, 290, 220, 50), string.Empty, YD228))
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
                        
                        stickPow = 228;

                    }

                    if (GUI.Button(new Rect(630, 347, 220, 50), string.Empty, YD250))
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

                        stickPow = 250;
                    }

                    if (GUI.Button(new Rect(630, 405, 220, 50), string.Empty, YD274))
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

                        stickPow = 274;
                    }

                    if (BYD228) GUI.DrawTexture(new Rect(630, 290, 220, 50), YDLogo);
                    if (BYD250) GUI.DrawTexture(new Rect(630, 347, 220, 50), YDLogo);
                    if (BYD274) GUI.DrawTexture(new Rect(630, 405, 220, 50), YDLogo);

                    // Back on the second level clears the club flag and returns to the first
                    // level, with time running again. It shares its rectangle with the first
                    // level's back button, and a second back press within 0.25 s of scaled time is
                    // ignored.
                    if (GUI.Button(new Rect(550, 480, 208, 70), string.Empty, backBtn))
                    {
                        if (backTrig && isWood && !isIron && !isPutter)
                        {
                            isWood = false;
                            Time.timeScale = 1;
                            StartCoroutine(trigRel());
                            backTrig = false;
                        }
                    }

                }

                if (isIron)
                {
                    GUI.DrawTexture(new Rect(390, 260, 529, 223), ironLogo);

                    // Iron distances follow the same pattern as the wood: 142, 170 or 195.
                    if (GUI.Button(new Rect(630, 290, 220, 50), string.Empty, YD142))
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

                        stickPow = 142;
                    }

                    if (GUI.Button(new Rect(630, 347, 220, 50), string.Empty, YD170))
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

                        stickPow = 170;
                    }

                    if (GUI.Button(new Rect(630, 405, 220, 50), string.Empty, YD195))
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

                        stickPow = 195;
                    }

                    if (BYD142) GUI.DrawTexture(new Rect(630, 290, 220, 50), YDLogo);
                    if (BYD170) GUI.DrawTexture(new Rect(630, 347, 220, 50), YDLogo);
                    if (BYD195) GUI.DrawTexture(new Rect(630, 405, 220, 50), YDLogo);

                    if (GUI.Button(new Rect(550, 480, 208, 70), string.Empty, backBtn))
                    {
                        if (backTrig && !isWood && isIron && !isPutter)
                        {
                            isIron = false;
                            Time.timeScale = 1;
                            StartCoroutine(trigRel());
                            backTrig = false;
                        }
                    }
                }

                if (isPutter)
                {
                    GUI.DrawTexture(new Rect(390, 260, 529, 223), putterLogo);
                    // Putter distances follow the same pattern: 5.5, 8.5 or 13.
                    if (GUI.Button(new Rect(630, 290, 220, 50), string.Empty, YD5_5))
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

                    if (GUI.Button(new Rect(630, 347, 220, 50), string.Empty, YD8_5))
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

                    if (GUI.Button(new Rect(630, 405, 220, 50), string.Empty, YD13))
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
                    if (BYD5_5) GUI.DrawTexture(new Rect(630, 290, 220, 50), YDLogo);
                    if (BYD8_5) GUI.DrawTexture(new Rect(630, 347, 220, 50), YDLogo);
                    if (BYD13) GUI.DrawTexture(new Rect(630, 405, 220, 50), YDLogo);

                    if (GUI.Button(new Rect(550, 480, 208, 70), string.Empty, backBtn))
                    {
                        if (backTrig && !isWood && !isIron && isPutter)
                        {
                            isPutter = false;
                            Time.timeScale = 1;
                            StartCoroutine(trigRel());
                            backTrig = false;
                        }
                    }
                }
            }

        }

        // Drawn with the GUI.color set earlier in the same call, which the fade steps above may
        // have left at partial alpha.
        if(blackOut)
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), fadeTexture);

        // Pause panel. Menu and restart load their scenes and reset timeScale, which is global and
        // would otherwise stay at 0 in the loaded scene. Resume clears isGP and restarts time.
        if (isGP)
        {
            if (!isGO && !isRO)
            {
                GUI.DrawTexture(new Rect(0, 0, native_width, native_height), transBG);
                GUI.DrawTexture(new Rect(0, 330, 1280, 156), pauseBG);

                if (GUI.Button(new Rect(827, 360, 99, 94), string.Empty, menuBtn))
                {
                    Application.LoadLevel("Menu");
                    Time.timeScale = 1;
                }

                if (GUI.Button(new Rect(949, 360, 99, 94), string.Empty, restartBtn))
                {
                    Application.LoadLevel("GamePlay2");
                    Time.timeScale = 1;
                }
                if (GUI.Button(new Rect(1070, 360, 99, 94), string.Empty, resumeBtn))
                {
                    isGP = false;
                    Time.timeScale = 1;
                }
            }
        }

        // Loss panel, reached after loseRot sets isGO. The lose clip plays once through audioTrig.
        if (!isGP && isGO && !isRO)
        {
            if(PlayerPrefs.GetInt("soundOff")==0 && audioTrig)
            { GetComponent<AudioSource>().PlayOneShot(lose, 1);
              audioTrig=false;
            }

            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), transBG);

            GUI.DrawTexture(new Rect(0, 330, 1280, 156), GOBG);


            if (GUI.Button(new Rect(827, 360, 99, 94), string.Empty, menuBtn))
            {
                Application.LoadLevel("Menu");
                Time.timeScale = 1;
            }

            if (GUI.Button(new Rect(949, 360, 99, 94), string.Empty, restartBtn))
            {
                Application.LoadLevel("GamePlay2");
                Time.timeScale = 1;
            }
        }

        // Hole-finished panel. Time is held at 0 on every call, the success clip plays once, and
        // nextTrig is raised on the first call through releaseNext.
        if (!isGP && !isGO && isRO)
        {
            Time.timeScale = 0;

            if(PlayerPrefs.GetInt("soundOff")==0)
            { if (audioTrig)
                {
                    Debug.Log("Playing success");
                    GetComponent<AudioSource>().PlayOneShot(success, 4);
                    audioTrig = false;
                }
            }

            if(nextTrig2)
            {
                releaseNext();
                nextTrig2 = false;
            }

            if (!gameEnd)
            {
                // The whole screen is the score card's continue button. Before stage 9 it stores
                // the next stage and reloads this scene, where Start reads it; at stage 9 it
                // switches to the game-end panel.
                if (GUI.Button(new Rect(0, 0, native_width, native_height), string.Empty, scoreCard))
                    {
                    if (nextTrig)
                    {
                        if (PlayerPrefs.GetInt("stage") < 9)
                        {
                            PlayerPrefs.SetInt("stage", PlayerPrefs.GetInt("stage") + 1);
                            Time.timeScale = 1;

                            Application.LoadLevel("GamePlay2");
                            loading = true;
                        }

                        else if (PlayerPrefs.GetInt("stage") == 9)
                            gameEnd = true;
                    
                    }
                }


                // One row per hole played so far, drawn from the static arrays that survived
                // earlier reloads. Rows start at y 255 and step by 45, so hole 9 sits at 615.
                for (int i = 0; i<hole; i++)
                {
                        heightMul = (210 + ((i + 1) * 45));
                        Debug.Log(i);
                        GUI.Label(new Rect(80, heightMul, 100, 100), string.Empty + scorePR[i], scoreText2);
                        // The distance column is half the stored tee distance, rounded by
                        // Mathf.RoundToInt, which rounds halves to even: 301 gives 150.5 and shows
                        // 150.
                        GUI.Label(new Rect(250, heightMul, 100, 100), string.Empty + Mathf.RoundToInt(distance[i]/2), scoreText2);
                        GUI.Label(new Rect(387, heightMul, 100, 100), string.Empty + parOH[i], scoreText2);

                        // Penalty columns show minus 100 times the hole's count when the matching
                        // static flag is set, and 0 otherwise.
                        if(OOB)
                        GUI.Label(new Rect(580, heightMul, 100, 100), "-"+100*OOBCount[i], scoreText2);
                        else if(!OOB)
                            GUI.Label(new Rect(580, heightMul, 100, 100), "0", scoreText2);

                    if (drowned)
                        GUI.Label(new Rect(865, heightMul, 100, 100), "-"+100*drCount[i], scoreText2);
                    else if (!drowned)
                        GUI.Label(new Rect(865, heightMul, 100, 100), "0", scoreText2);
                        // Net column: the hole's score minus 100 for each water count and each
                        // out-of-bounds count.
                        GUI.Label(new Rect(1090, heightMul, 100, 100), string.Empty + (scorePR[i] -100*drCount[i]-100*OOBCount[i]), scoreText2);

                        if (weatherPref == 1) GUI.DrawTexture(new Rect(1040, 137, 160, 60), weather1);
                        else if (weatherPref == 2) GUI.DrawTexture(new Rect(1070, 137, 160, 60), weather2);
                        else if (weatherPref == 3) GUI.DrawTexture(new Rect(1070, 137, 160, 60), weather3);

                        if (landPref == 1) GUI.DrawTexture(new Rect(990, 190, 242, 59), land1);
                        else if (landPref == 2) GUI.DrawTexture(new Rect(990, 190, 242, 59), land2);

                        GUI.Label(new Rect(245, 141, 100, 100), string.Empty + PlayerPrefs.GetString("name"), nameText);
                }
            }

            // Game-end panel. The second button stores env 2, clears menuLaunch so Start rebuilds
            // the score arrays, and sets stage 0 so Start begins again at hole 1.
            if (gameEnd && !loading)
            {
                GUI.DrawTexture(new Rect(0, 0, native_width, native_height), transBG);
                GUI.DrawTexture(new Rect(0, 330, 1280, 230), congrats);

                if (GUI.Button(new Rect(917, 400, 99, 94), string.Empty, unlockMenuBtn))
                {
                    Application.LoadLevel("Menu");
                    Time.timeScale = 1;
                    loading = true;
                }

                if (GUI.Button(new Rect(1039, 400, 99, 94), string.Empty, unlockRestartBtn))
                {
                    PlayerPrefs.SetInt("env", 2);
                    PlayerPrefs.SetInt("menuLaunch", 0);
                    PlayerPrefs.SetInt("stage", 0);

                    Application.LoadLevel("GamePlay2");
                    Time.timeScale = 1;
                    loading = true;
                }

            }
        }

        // The loading cover stays up while the next scene loads.
        if(loading)
            GUI.DrawTexture(new Rect(0, 0, native_width, native_height), loadingBG);

        // The hole label slides in from x 1280 by 9.5 per call and stops at 529.5 after 79 steps.
        // Each moving step also starts TurnLabelOff, so the first of those coroutines clears the
        // label 4.5 s after the slide began.
        if(holeLab)
        {
            if (hole==1)
                GUI.DrawTexture(new Rect(holeLabX, 300, 279, 127), hole1Lab);
            if (hole == 2)
                GUI.DrawTexture(new Rect(holeLabX, 300, 279, 127), hole2Lab);
            if (hole == 3)
                GUI.DrawTexture(new Rect(holeLabX, 300, 279, 127), hole3Lab);
            if (hole == 4)
                GUI.DrawTexture(new Rect(holeLabX, 300, 279, 127), hole4Lab);
            if (hole == 5)
                GUI.DrawTexture(new Rect(holeLabX, 300, 279, 127), hole5Lab);
            if (hole == 6)
                GUI.DrawTexture(new Rect(holeLabX, 300, 279, 127), hole6Lab);
            if (hole == 7)
                GUI.DrawTexture(new Rect(holeLabX, 300, 279, 127), hole7Lab);
            if (hole == 8)
                GUI.DrawTexture(new Rect(holeLabX, 300, 279, 127), hole8Lab);
            if (hole == 9)
                GUI.DrawTexture(new Rect(holeLabX, 300, 279, 127), hole9Lab);

            if (holeLabX > 530)
            {
                holeLabX -= 9.5f;
                StartCoroutine(TurnLabelOff());
            }

            if (holeLabX < -260)
                holeLab = false;
        }

        // The par label works the same way with steps of 10, stopping at exactly 460 after 82
        // steps. blackOutDel raises it during a hole's opening fades.
        if (parLab)
        {
            if (parOH[hole - 1] == 1)
                GUI.DrawTexture(new Rect(parLabX, 300, 341, 125), par1Lab);
            if (parOH[hole - 1] == 2)
                GUI.DrawTexture(new Rect(parLabX, 300, 341, 125), par2Lab);
            if (parOH[hole - 1] == 3)
                GUI.DrawTexture(new Rect(parLabX, 300, 341, 125), par3Lab);
            if (parOH[hole - 1] == 4)
                GUI.DrawTexture(new Rect(parLabX, 300, 341, 125), par4Lab);

            if (parLabX > 460)
            {
                parLabX -= 10;
                StartCoroutine(TurnLabelOff());
            }

            if (parLabX < -260)
                parLab =false;
        }
        
    }

    public virtual void placeBalls()
    {

    }

    /// <summary>
    /// Clears all the hit animation flags 0.5 s after the shot, so each plays once, then lifts
    /// shotDelay after 3.5 s more. Both waits use scaled time.
    /// </summary>
    public virtual IEnumerator boolFalse()
    {
        yield return new WaitForSeconds(.5f);
        anim.SetBool("hit", false);
        anim.SetBool("put", false);
        anim.SetBool("hitSlow", false);
        anim.SetBool("hitBig", false);
        yield return new WaitForSeconds(3.5f);
        shotDelay = false;
    }

    /// <summary>
    /// Sets everything up for the next stroke. It counts a stroke once startFade is nonzero, then
    /// takes one of two branches. A normal shot scores and re-aims from where the ball stopped; a
    /// replay (resetBool) first puts the ball back at lastPos. Both end by re-arming the penalty
    /// reactions, emptying the bar and, a second later, lifting guiHold2.
    /// </summary>
    public virtual IEnumerator Reset()
    {
        Debug.Log("Reset Called");
        if (startFade != 0)
        {
            shot++;

            indiStat = true;
        }

        if (!ballObj.isWet&&!ballObj.outBound && !resetBool)
        {
            // Money and score change only when more than one shot has been counted. Example: a
            // 40.7-unit shot adds (int)122.1, which is 122 points.
            if (shot > 1)
            {
                if(!ballObj.badShot) money += 50;
                shotLength = Vector3.Distance(ballObj.lastPos, ballObj.transform.position);
                // The hole score grows by three times the distance of the shot.
                score += (int)(shotLength*3);
                Debug.Log("Distance: "+ shotLength);
            }

            Debug.Log(" No water");

            anim.SetBool("toIdol", true);
            anim.SetBool("prePut", false);

            // The camera looks at the flag, and after 0.5 s the player is placed on resetPos at
            // the ball's height.
            GameObject.FindWithTag("MainCamera").transform.LookAt(targetV3);
            yield return new WaitForSeconds(.5f);
            GameObject.FindWithTag("Player").transform.position = GameObject.FindWithTag("resetPos").transform.position;
            GameObject.FindWithTag("Player").transform.eulerAngles = GameObject.FindWithTag("resetPos").transform.eulerAngles;

            float ballY = GameObject.FindWithTag("ball").transform.position.y;
            float playerX = GameObject.FindWithTag("Player").transform.position.x;
            float playerZ = GameObject.FindWithTag("Player").transform.position.z;

            Vector3 playerPos;

            playerPos.y = ballY;
            playerPos.x = playerX;
            playerPos.z = playerZ;

            GameObject.FindWithTag("Player").transform.position = playerPos;

            // Stance: face the flag, drop the pitch, turn 80 degrees further around y to stand
            // side-on, then drop the roll. A flag bearing of 90 degrees leaves the player at yaw
            // 170.
            GameObject.FindWithTag("Player").transform.LookAt(targetV3);

            var facing = GameObject.FindWithTag("Player").transform.eulerAngles;
            facing.x = 0;
            GameObject.FindWithTag("Player").transform.eulerAngles = facing;

            var sideYaw = (GameObject.FindWithTag("Player").transform.eulerAngles.y) + 80;
            var sideOn = GameObject.FindWithTag("Player").transform.eulerAngles;

            sideOn.y = sideYaw;

            GameObject.FindWithTag("Player").transform.eulerAngles = sideOn;

            var upright = GameObject.FindWithTag("Player").transform.eulerAngles;
            upright.z = 0;
            GameObject.FindWithTag("Player").transform.eulerAngles = upright;

            // Moves the aim indicator to its indicPos marker and gives the ball an aim window of
            // 20 degrees either side of the indicator's yaw. A yaw of 178 gives a window from 158
            // to 198.
            if (GameObject.FindWithTag("PPP") != null)
            {
                GameObject.FindWithTag("PPP").transform.position = GameObject.FindWithTag("indicPos").transform.position;
                GameObject.FindWithTag("PPP").transform.rotation = GameObject.FindWithTag("indicPos").transform.rotation;
            }
            ballObj.camDown = GameObject.FindWithTag("PPP").transform.eulerAngles.y - 20;
            ballObj.camTop = GameObject.FindWithTag("PPP").transform.eulerAngles.y + 20;
            
            
        }

        else if (resetBool)
        {
            // Replay: the ball goes back to lastPos with physics and rendering on again.
            Debug.Log("wet portion in reset!");
            tempObj.transform.position = ballObj.lastPos;

            tempObj.GetComponent<Rigidbody>().isKinematic = false;
            tempObj.GetComponent<Renderer>().enabled = true;

            GameObject.FindWithTag("MainCamera").transform.LookAt(targetV3);
            yield return new WaitForSeconds(.5f);
            GameObject.FindWithTag("Player").transform.position = GameObject.FindWithTag("resetPos").transform.position;
            GameObject.FindWithTag("Player").transform.eulerAngles = GameObject.FindWithTag("resetPos").transform.eulerAngles;

            float ballY = GameObject.FindWithTag("ball").transform.position.y;
            float playerX = GameObject.FindWithTag("Player").transform.position.x;
            float playerZ = GameObject.FindWithTag("Player").transform.position.z;

            Vector3 playerPos;

            playerPos.y = ballY;
            playerPos.x = playerX;
            playerPos.z = playerZ;

            GameObject.FindWithTag("Player").transform.position = playerPos;

            GameObject.FindWithTag("Player").transform.LookAt(targetV3);

            var facing = GameObject.FindWithTag("Player").transform.eulerAngles;
            facing.x = 0;
            GameObject.FindWithTag("Player").transform.eulerAngles = facing;

            var sideYaw = (GameObject.FindWithTag("Player").transform.eulerAngles.y) + 80;
            var sideOn = GameObject.FindWithTag("Player").transform.eulerAngles;

            sideOn.y = sideYaw;

            GameObject.FindWithTag("Player").transform.eulerAngles = sideOn;

            var upright = GameObject.FindWithTag("Player").transform.eulerAngles;
            upright.z = 0;
            GameObject.FindWithTag("Player").transform.eulerAngles = upright;

            // Clears the penalty flags so their images go away. Update cannot react to a new
            // penalty until goodToGo is set again below.
            ballObj.isWet = false;
            ballObj.outBound = false;
            
            yield return new WaitForSeconds(.5f);
            indi.transform.position = GameObject.FindWithTag("indicPos").transform.position;
            indi.transform.rotation = GameObject.FindWithTag("indicPos").transform.rotation;
            ballObj.camDown = indi.transform.eulerAngles.y - 20;
            ballObj.camTop = indi.transform.eulerAngles.y + 20;

            resetBool = false;

            drowned = false;

          }

        // Shared ending: goodToGo re-arms the penalty reactions and the bar is emptied. After 1 s
        // more, the stance animations are cleared and guiHold2 lifts so the HUD can return.
        goodToGo = true;
        postShotTrig = false;

        barH = 770;
        barPosH = 2;
            yield return new WaitForSeconds(1f);
            anim.SetBool("prePut", false);
            anim.SetBool("toIdol", false);
            postX = 1280;
            postX2 = 0;
        Debug.Log(shot);
        guiHold2 = false;
    }

    /// <summary>
    /// Re-enables the picker's back buttons 0.25 s after a press.
    /// </summary>
    public virtual IEnumerator trigRel()
    {
        Debug.Log("Release");
        yield return new WaitForSeconds(0.25f);
        backTrig = true;
    }

    /// <summary>
    /// Lets the score card's continue button advance. The result panel calls it once.
    /// </summary>
    public virtual void releaseNext()
    {
        nextTrig = true;
    }

    /// <summary>
    /// Places the player on resetPos facing the flag, then 3 s later requests a fade and hides the
    /// player camera.
    /// </summary>
    public virtual IEnumerator prePutRot()
    {
        GameObject.FindWithTag("Player").transform.position = GameObject.FindWithTag("resetPos").transform.position;
        GameObject.FindWithTag("Player").transform.eulerAngles = GameObject.FindWithTag("resetPos").transform.eulerAngles;
        GameObject.FindWithTag("Player").transform.LookAt(targetV3);
        yield return new WaitForSeconds(3f);

        fading = true;

        playerCam.SetActive(false);
    }

    /// <summary>
    /// Replay camera timeline. After 1 s the player camera is detached and shown, and 1.2 s later
    /// the fade is requested; its completion runs Reset's replay branch. 1.3 s after that the
    /// camera is hidden and the bad-shot animations cleared, and 2 s later the camera is parented
    /// back to the player at the PCam pose.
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
        anim.SetBool("toIdol", true);
        anim.SetBool("badShot", false);
        anim.SetBool("badShot1", false);
        yield return new WaitForSeconds(2f);

        playerCam.transform.position = GameObject.FindWithTag("PCam").transform.position;
        playerCam.transform.rotation = GameObject.FindWithTag("PCam").transform.rotation;
        playerCam.transform.parent = playerObj.transform;
    }

    /// <summary>
    /// Shows the player camera for 5 s during the win animation, then hands over to ROTRigger.
    /// </summary>
    public virtual IEnumerator SuccessRot()
    {
        playerCam.transform.parent = null;
        Debug.Log("success Rotation");
        playerCam.SetActive(true);
        yield return new WaitForSeconds(5f);
        StartCoroutine(ROTRigger());
    }

    /// <summary>
    /// After 5 s of the lose camera, opens the loss panel, asks the ads object for a video and
    /// freezes time. The freeze stops Update and any scaled-time waits.
    /// </summary>
    public virtual IEnumerator loseRot()
    {
        playerCam.transform.parent = null;
        Debug.Log("Lose Rotation");
        playerCam.SetActive(true);
        yield return new WaitForSeconds(5f);
        isGO = true;

        if (ads_ != null)
        {
            ads_.SendMessage("showVideoAd");
            Debug.Log("showVideoAd func is called");
        }

        Time.timeScale = 0;
    }

    /// <summary>
    /// Runs 1.5 s after SuccessRot ends. It hides the result image and opens the hole-finished
    /// panel, which freezes time.
    /// </summary>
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
    /// Shows the post-shot labels for 2 s from their start positions, then requests a fade.
    /// </summary>
    public virtual IEnumerator PostLabelShow()
    {
        postX = 1280;
        postX2 = 0;

        postLabels = true;

        yield return new WaitForSeconds(2);

        postLabels = false;

        fading = true;
    }

    /// <summary>
    /// Lifts the black cover 1 s after a fade completes. While fewer than 2 shots are counted, it
    /// also starts the par label slide.
    /// </summary>
    public virtual IEnumerator blackOutDel()
    {
        yield return new WaitForSeconds(1f);
        blackOut = false;

        if(shot<2)
        parLab = true;
    }

    /// <summary>
    /// Clears both labels 4.5 s after it starts. OnGUI starts one of these on each call while a
    /// label is still moving.
    /// </summary>
    public virtual IEnumerator TurnLabelOff()
    {
        yield return new WaitForSeconds(4.5f);
        if (parLab)
            parLab = false;
        if (holeLab)
            holeLab = false;
    }
}
