/*
 * Relays events from the golfer object to the hole's game controller and ball. Update finds the
 * Ball by tag, plus either a GameController or a GameController2 on the object tagged "GC", chosen
 * by the PlayerPrefs "env" value of 1 or 2. The other methods then act on whichever controller
 * matches env. Each handler acts only when its int argument is 1, setting flags such as
 * eventCalled, postShotTrig, fadeOut or putReset on the controller.
 */
using System;
using System.Collections;
[Serializable]
public class Player : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Filled in by Update. The handlers below use these references without null checks, so Update
    /// must have found them first.
    /// </summary>
    public Ball ballObj;
    public GameController GCObj;
    public GameController2 GCObj2;
    /// <summary>
    /// Guards the tee removal, so BallHit starts destroyT only once for the life of this component.
    /// </summary>
    private Boolean destroyTee;
    public void Start()
    {
    }
    public void  Update()
    {
        // Lookups are skipped while the game is paused with timeScale 0.
        if (UnityEngine.Time.timeScale != 0)
        {
            if (ballObj == null && UnityEngine.GameObject.FindWithTag("ball") != null)
            {
                ballObj = ((Ball)(UnityEngine.GameObject.FindWithTag("ball").GetComponent(typeof(Ball))));
            }
            if (UnityEngine.PlayerPrefs.GetInt("env") == 1)
            {
                if (GCObj == null)
                {
                    // The object tagged "GC" must carry a GameController when env is 1, and a
                    // GameController2 when env is 2.
                    GCObj = ((GameController)(UnityEngine.GameObject.FindWithTag("GC").GetComponent(typeof(GameController))));
                }
            }
            else if (UnityEngine.PlayerPrefs.GetInt("env") == 2)
            {
                if (GCObj2 == null)
                {
                    GCObj2 = ((GameController2)(UnityEngine.GameObject.FindWithTag("GC").GetComponent(typeof(GameController2))));
                }
            }
        }
    }
    public void  BallHit(int trig)
    {
        if (UnityEngine.PlayerPrefs.GetInt("env") == 1)
        {
            if (trig == 1)
            {
                UnityEngine.Debug.Log("bat ghooma");
                // The pose of the player and the main camera at the moment of the hit is copied
                // into the controller before the ball is set moving.
                GCObj.playerRotX = transform.eulerAngles;
                GCObj.playerPosX = transform.position;
                GCObj.camRotX = UnityEngine.GameObject.FindWithTag("MainCamera").transform.eulerAngles;
                GCObj.camPosX = UnityEngine.GameObject.FindWithTag("MainCamera").transform.position;
                ballObj.hitDone = true;
                ballObj.ballMove = true;
                GCObj.eventCalled = true;
            }
        }
        else if (UnityEngine.PlayerPrefs.GetInt("env") == 2)
        {
            if (trig == 1)
            {
                UnityEngine.Debug.Log("bat ghooma");
                GCObj2.playerRotX = transform.eulerAngles;
                GCObj2.playerPosX = transform.position;
                GCObj2.camRotX = UnityEngine.GameObject.FindWithTag("MainCamera").transform.eulerAngles;
                GCObj2.camPosX = UnityEngine.GameObject.FindWithTag("MainCamera").transform.position;
                ballObj.hitDone = true;
                ballObj.ballMove = true;
                GCObj2.eventCalled = true;
            }
        }
        // This runs after either env branch, even when trig is not 1.
        if (!destroyTee)
        {
            StartCoroutine(destroyT());
            destroyTee = true;
        }
    }
    public void  postShot(int trig)
    {
        if (UnityEngine.PlayerPrefs.GetInt("env") == 1)
        {
            if (trig == 1)
            {
                GCObj.postShotTrig = true;
            }
        }
        else if (UnityEngine.PlayerPrefs.GetInt("env") == 2)
        {
            if (trig == 1)
            {
                GCObj2.postShotTrig = true;
            }
        }
    }
    public void  Fading(int trig)
    {
        if (trig == 1)
        {
            if (UnityEngine.PlayerPrefs.GetInt("env") == 1)
            {
                GCObj.fadeOut = true;
            }
            if (UnityEngine.PlayerPrefs.GetInt("env") == 2)
            {
                GCObj2.fadeOut = true;
            }
        }
    }
    public void  putBall(int trig)
    {
        if (trig == 1)
        {
            UnityEngine.Debug.Log("Ball showing");
            // Child index 4 of this object must be the ball model. It is made visible, then
            // unparented so it stays where it is instead of following the player. After the detach
            // the remaining children renumber, so index 4 then refers to a different child.
            gameObject.transform.GetChild(4).GetComponent<UnityEngine.Renderer>().enabled = true;
            gameObject.transform.GetChild(4).transform.parent = null;
        }
    }
    public void  PutReset(int trig)
    {
        if (trig == 1)
        {
            if (UnityEngine.PlayerPrefs.GetInt("env") == 1)
            {
                GCObj.putReset = true;
            }
            if (UnityEngine.PlayerPrefs.GetInt("env") == 2)
            {
                GCObj2.putReset = true;
                // Only the second controller also clears strictOne here.
                GCObj2.strictOne = false;
            }
        }
    }
    public void  batChange()
    {
        UnityEngine.Debug.Log("bat change called!");
        if (UnityEngine.PlayerPrefs.GetInt("env") == 1)
        {
            GCObj.batChange = true;
            // stickPref picks which club swaps meshes: 1 hides the object tagged "wood" and shows
            // "wood2", and 2 hides "iron" and shows "iron2".
            if (GCObj.stickPref == 1)
            {
                UnityEngine.GameObject.FindWithTag("wood").GetComponent<UnityEngine.Renderer>().enabled = false;
                UnityEngine.GameObject.FindWithTag("wood2").GetComponent<UnityEngine.Renderer>().enabled = true;
            }
            if (GCObj.stickPref == 2)
            {
                UnityEngine.GameObject.FindWithTag("iron").GetComponent<UnityEngine.Renderer>().enabled = false;
                UnityEngine.GameObject.FindWithTag("iron2").GetComponent<UnityEngine.Renderer>().enabled = true;
            }
        }
        if (UnityEngine.PlayerPrefs.GetInt("env") == 2)
        {
            GCObj2.batChange = true;
            if (GCObj2.stickPref == 1)
            {
                UnityEngine.GameObject.FindWithTag("wood").GetComponent<UnityEngine.Renderer>().enabled = false;
                UnityEngine.GameObject.FindWithTag("wood2").GetComponent<UnityEngine.Renderer>().enabled = true;
            }
            if (GCObj2.stickPref == 2)
            {
                UnityEngine.GameObject.FindWithTag("iron").GetComponent<UnityEngine.Renderer>().enabled = false;
                UnityEngine.GameObject.FindWithTag("iron2").GetComponent<UnityEngine.Renderer>().enabled = true;
            }
        }
    }
    public IEnumerator  destroyT()
    {
        // The wait uses scaled time, so it pauses along with the game; after it, the first object
        // tagged "tee" is removed.
        yield return new UnityEngine.WaitForSeconds(2);
        UnityEngine.Object.Destroy(UnityEngine.GameObject.FindWithTag("tee"));
    }
}
