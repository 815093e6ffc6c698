/*
 * Draws the main menu with Unity's immediate-mode GUI, laid out in a fixed 1280 by 800 space that
 * OnGUI scales to the real screen. The flags isPlay, isQuit and loading pick which screens draw.
 * Inside the play screen, isPlayer, isWeather and isLand pick one tab, whose controls change
 * playerNum, weatherNum, landNum and playerName. Pressing Next writes these choices to
 * PlayerPrefs, asks the object named "ads" to hide its banner and maybe show an interstitial, and
 * starts Load_Level, which switches scene after a short wait. Escape raises the quit dialog and
 * freezes time until No is pressed.
 */
using System;
using System.Collections;
[Serializable]
public class Menu : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Design width in GUI units; every Rect below is written for a 1280 by 800 screen and is
    /// scaled at draw time.
    /// </summary>
    private float native_width;
    private float native_height;
    public UnityEngine.Texture BG;
    public UnityEngine.Texture playBG;
    public UnityEngine.GUIStyle playBtn;
    /// <summary>
    /// True once Play is pressed; it switches OnGUI from the title screen to the selection screen.
    /// </summary>
    public Boolean isPlay;
    /// <summary>
    /// Tab flags for the selection screen; every button that sets one of them clears the other two,
    /// so at most one tab draws.
    /// </summary>
    public Boolean isWeather;
    public Boolean isLand;
    public Boolean isPlayer;
    public UnityEngine.GUIStyle weatherBtn;
    public UnityEngine.GUIStyle landBtn;
    public UnityEngine.GUIStyle playerBtn;
    public UnityEngine.GUIStyle sunnyBtn;
    public UnityEngine.GUIStyle rainyBtn;
    public UnityEngine.GUIStyle cloudyBtn;
    public UnityEngine.GUIStyle sunnySelected;
    public UnityEngine.GUIStyle rainySelected;
    public UnityEngine.GUIStyle cloudySelected;
    public UnityEngine.GUIStyle nextBtn;
    public UnityEngine.GUIStyle backBtn;
    /// <summary>
    /// Set by Escape; while it is true the quit dialog draws and the title and selection screens do
    /// not.
    /// </summary>
    public Boolean isQuit;
    public UnityEngine.Texture transBG;
    public UnityEngine.Texture QuitBG;
    public UnityEngine.GUIStyle yesBtn;
    public UnityEngine.GUIStyle noBtn;
    public UnityEngine.GUIStyle musicBtn;
    public UnityEngine.GUIStyle musicBtnOff;
    public UnityEngine.GUIStyle moreBtn;
    public UnityEngine.GUIStyle rateBtn;
    public UnityEngine.GUIStyle helpBtn;
    public UnityEngine.GUIStyle leftBtn;
    public UnityEngine.GUIStyle rightBtn;
    public UnityEngine.Texture land1;
    public UnityEngine.Texture land2;
    public UnityEngine.Texture land2Locked;
    public UnityEngine.Texture shadow;
    /// <summary>
    /// Character choice from 1 to 4, kept in range by which arrow buttons OnGUI draws; it is saved
    /// as "playerNum" when Next is pressed.
    /// </summary>
    public int playerNum;
    /// <summary>
    /// Course choice, 1 or 2; Load_Level picks the scene from it.
    /// </summary>
    public int landNum;
    /// <summary>
    /// Weather choice: 1 sunny, 2 rainy, 3 cloudy, matching the three buttons in the weather tab.
    /// </summary>
    public int weatherNum;
    public String playerName;
    public UnityEngine.Texture nameToEdit;
    public UnityEngine.Texture loadingBG;
    /// <summary>
    /// Set by Next; once it is true only the loading picture (or the quit dialog) draws until the
    /// scene changes.
    /// </summary>
    public Boolean loading;
    /// <summary>
    /// Character models in the menu scene; the player tab keeps exactly one of them active, and the
    /// weather and land tabs turn all four off.
    /// </summary>
    public UnityEngine.GameObject player1;
    public UnityEngine.GameObject player2;
    public UnityEngine.GameObject player3;
    public UnityEngine.GameObject player4;
    /// <summary>
    /// Found by name in Update and messaged by Call_Ad; it stays null if the scene has no object
    /// named "ads".
    /// </summary>
    public UnityEngine.GameObject ads_;
    public int x;
    public int y;
    /// <summary>
    /// Defaults used before Start runs; Start then replaces playerName with whatever name was last
    /// saved.
    /// </summary>
    public Menu()
    {
        native_width = 1280;
        native_height = 800;
        playerNum = 1;
        landNum = 1;
        weatherNum = 1;
        playerName = "Name";
    }
    public void  Start()
    {
        // Clearing isAdsWait lets OnGUI draw; while it is 1, OnGUI returns before drawing
        // anything.
        UnityEngine.PlayerPrefs.SetInt("isAdsWait", 0);
        // Marks the second course as unlocked on every menu start, so both the Next button and the
        // unlocked course picture apply to course 2.
        UnityEngine.PlayerPrefs.SetInt("land2_Unlock", 1);
        // Music plays unless it was switched off before; that setting persists in soundOff.
        if (UnityEngine.PlayerPrefs.GetInt("soundOff") == 0)
        {
            GetComponent<UnityEngine.AudioSource>().Play();
        }
        playerName = UnityEngine.PlayerPrefs.GetString("name");
    }
    public void  Update()
    {
        // The lookup repeats each frame until it succeeds, so an ads object that appears after
        // this menu still gets picked up.
        if (ads_ == null)
        {
            ads_ = UnityEngine.GameObject.Find("ads");
        }
        if (UnityEngine.Input.GetKeyUp(UnityEngine.KeyCode.Escape))
        {
            isQuit = true;
            UnityEngine.Time.timeScale = 0.0F;
        }
    }
    public void  OnGUI()
    {
        // Scale factors from design size to screen size. For example, a 1920 by 1200 screen gives
        // 1.5 on both axes, so the Play button Rect at (320, 680) lands at (480, 1020). A screen
        // with a different aspect ratio stretches the layout.
        float ratio_width = UnityEngine.Screen.width / native_width;
        float ratio_height = UnityEngine.Screen.height / native_height;
        UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.identity, new UnityEngine.Vector3(ratio_width, ratio_height, 1));
        // The matrix is set before this early return, so while an ad is pending nothing draws at
        // all, not even the quit dialog.
        if (UnityEngine.PlayerPrefs.GetInt("isAdsWait") == 1)
        {
            return;
        }
        if (!isPlay && !isQuit && !loading)
        {
            // Title screen: background plus the Play, rate, more and music buttons.
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, native_width, native_height), BG);
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(320, 680, 298, 80), "", playBtn))
            {
                // Play opens the selection screen on the player tab.
                isPlay = true;
                isWeather = false;
                isLand = false;
                isPlayer = true;
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(1175, 700, 83, 81), "", rateBtn))
            {
                UnityEngine.Application.OpenURL("market://details?id=com.example.golfgame");
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(615, 680, 298, 80), "", moreBtn))
            {
                UnityEngine.Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
            }
            // Both music buttons share one Rect and soundOff decides which one draws, so the icon
            // flips between its on and off styles as the setting changes.
            if (UnityEngine.PlayerPrefs.GetInt("soundOff") == 0 && UnityEngine.GUI.Button(new UnityEngine.Rect(1175, 620, 83, 81), "", musicBtn))
            {
                UnityEngine.PlayerPrefs.SetInt("soundOff", 1);
                GetComponent<UnityEngine.AudioSource>().Stop();
            }
            if (UnityEngine.PlayerPrefs.GetInt("soundOff") == 1 && UnityEngine.GUI.Button(new UnityEngine.Rect(1175, 620, 83, 81), "", musicBtnOff))
            {
                UnityEngine.PlayerPrefs.SetInt("soundOff", 0);
                GetComponent<UnityEngine.AudioSource>().Play();
            }
        }
        if (isPlay && !isQuit && !loading)
        {
            // Tab buttons on the left. The weather and land tabs turn all four character models
            // off, so no character shows on those tabs.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(-5, 206, 403, 115), "", playerBtn))
            {
                isWeather = false;
                isLand = false;
                isPlayer = true;
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(-6, 322, 403, 115), "", weatherBtn))
            {
                isWeather = true;
                isLand = false;
                isPlayer = false;
                player1.SetActive(false);
                player2.SetActive(false);
                player3.SetActive(false);
                player4.SetActive(false);
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(-1, 438, 403, 115), "", landBtn))
            {
                isWeather = false;
                isLand = true;
                isPlayer = false;
                player1.SetActive(false);
                player2.SetActive(false);
                player3.SetActive(false);
                player4.SetActive(false);
            }
            // Back returns to the title screen but keeps the choices made so far; pressing Play
            // again reopens the player tab.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(23, 721, 205, 79), "", backBtn))
            {
                isPlay = false;
            }
            // && binds tighter than ||, so Next shows for course 1, or for course 2 only when
            // land2_Unlock is 1.
            if (landNum == 1 || landNum == 2 && UnityEngine.PlayerPrefs.GetInt("land2_Unlock") == 1)
            {
                if (UnityEngine.GUI.Button(new UnityEngine.Rect(1058, 721, 205, 79), "", nextBtn))
                {
                    // Score and stage are zeroed, and the current choices are saved, before
                    // loading starts.
                    UnityEngine.PlayerPrefs.SetInt("totalScore", 0);
                    UnityEngine.PlayerPrefs.SetInt("stage", 0);
                    UnityEngine.PlayerPrefs.SetInt("weather", weatherNum);
                    UnityEngine.PlayerPrefs.SetInt("env", landNum);
                    UnityEngine.PlayerPrefs.SetInt("playerNum", playerNum);
                    UnityEngine.PlayerPrefs.SetString("name", playerName);
                    UnityEngine.PlayerPrefs.SetInt("menuLaunch", 0);
                    // loading is set first, so the next OnGUI pass shows the loading picture while
                    // Load_Level waits.
                    loading = true;
                    Call_Ad();
                    StartCoroutine(Load_Level());
                }
            }
            if (isWeather)
            {
                // Each unselected weather draws as a clickable button, and the chosen one draws in
                // its selected style at the same Rect. For example, with weatherNum 2, sunny and
                // cloudy are clickable and rainy shows rainySelected.
                if (weatherNum != 1)
                {
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect(430, 287, 268, 315), "", sunnyBtn))
                    {
                        weatherNum = 1;
                    }
                }
                if (weatherNum != 2)
                {
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect(708, 287, 268, 315), "", rainyBtn))
                    {
                        weatherNum = 2;
                    }
                }
                if (weatherNum != 3)
                {
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect(986, 287, 268, 315), "", cloudyBtn))
                    {
                        weatherNum = 3;
                    }
                }
                if (weatherNum == 1)
                {
                    // The selected-style buttons have empty bodies; they only draw the highlighted
                    // look.
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect(430, 287, 268, 315), "", sunnySelected))
                    {
                    }
                }
                if (weatherNum == 2)
                {
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect(708, 287, 268, 315), "", rainySelected))
                    {
                    }
                }
                if (weatherNum == 3)
                {
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect(986, 287, 268, 315), "", cloudySelected))
                    {
                    }
                }
            }
            if (isLand)
            {
                // Course 2 is checked before course 1, so pressing left here sets landNum to 1 and
                // the block below draws course 1 in the same pass.
                if (landNum == 2)
                {
                    if (UnityEngine.PlayerPrefs.GetInt("land2_Unlock") == 0)
                    {
                        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(487, 177, 718, 460), land2Locked);
                    }
                    if (UnityEngine.PlayerPrefs.GetInt("land2_Unlock") == 1)
                    {
                        UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(487, 177, 718, 460), land2);
                    }
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect(415, 385, 82, 102), "", leftBtn))
                    {
                        landNum = 1;
                    }
                }
                if (landNum == 1)
                {
                    UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(487, 177, 718, 460), land1);
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect(1200, 385, 82, 102), "", rightBtn))
                    {
                        landNum = 2;
                    }
                }
            }
            if (isPlayer)
            {
                // These settings change the shared GUI skin's text field style, so they also
                // affect every other text field drawn with the default skin.
                UnityEngine.GUI.skin.textField.fontSize = 40;
                UnityEngine.GUI.skin.textField.alignment = UnityEngine.TextAnchor.MiddleCenter;
                UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(590, 341, 506, 160), nameToEdit);
                // TextField returns the edited text, limited to 12 characters.
                playerName = UnityEngine.GUI.TextField(new UnityEngine.Rect(615, 410, 450, 67), playerName, 12);
                // The arrows are drawn only inside the range, which keeps playerNum between 1 and
                // 4.
                if (playerNum > 1)
                {
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect(415, 385, 82, 102), "", leftBtn))
                    {
                        if (playerNum <= 4)
                        {
                            playerNum--;
                        }
                    }
                }
                if (playerNum < 4)
                {
                    if (UnityEngine.GUI.Button(new UnityEngine.Rect(1200, 385, 82, 102), "", rightBtn))
                    {
                        if (playerNum >= 1)
                        {
                            playerNum++;
                        }
                    }
                }
                // The number maps to models in this order: 1 to player1, 2 to player3, 3 to
                // player2, 4 to player4. Setting them on every pass brings the chosen model back
                // after another tab has hidden them all.
                if (playerNum == 1)
                {
                    player1.SetActive(true);
                    player2.SetActive(false);
                    player3.SetActive(false);
                    player4.SetActive(false);
                }
                if (playerNum == 2)
                {
                    player3.SetActive(true);
                    player1.SetActive(false);
                    player2.SetActive(false);
                    player4.SetActive(false);
                }
                if (playerNum == 3)
                {
                    player2.SetActive(true);
                    player3.SetActive(false);
                    player1.SetActive(false);
                    player4.SetActive(false);
                }
                if (playerNum == 4)
                {
                    player4.SetActive(true);
                    player2.SetActive(false);
                    player3.SetActive(false);
                    player1.SetActive(false);
                }
            }
        }
        if (isQuit)
        {
            // Quit dialog drawn over everything else; Yes quits the application, and No closes the
            // dialog and restores timeScale to 1.
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, native_width, native_height), transBG);
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 330, 1280, 156), QuitBG);
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(949, 360, 99, 94), "", yesBtn))
            {
                UnityEngine.Application.Quit();
            }
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(1070, 360, 99, 94), "", noBtn))
            {
                isQuit = false;
                UnityEngine.Time.timeScale = 1.0F;
            }
        }
        // The loading picture gives way to the quit dialog, which stops the wait until No.
        if (loading && !isQuit)
        {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, native_width, native_height), loadingBG);
        }
    }
    public IEnumerator  Load_Level()
    {
        // WaitForSeconds counts scaled time, so at normal speed the loading picture stays up for
        // about two seconds before the scene changes.
        yield return new UnityEngine.WaitForSeconds(2);
        // Any landNum other than 1 or 2 loads nothing, and the menu stays on the loading picture.
        if (landNum == 1)
        {
            UnityEngine.Application.LoadLevel("GamePlay");
        }
        else if (landNum == 2)
        {
            UnityEngine.Application.LoadLevel("GamePlay2");
        }
    }

    public void  Call_Ad()
    {
        UnityEngine.Debug.Log("feefe");
        // Without an ads object nothing is sent, and loading goes ahead anyway.
        if (ads_ != null)
        {
            ads_.SendMessage("HideBanner");
            UnityEngine.Debug.Log("HideBanner func is called");
            // The interstitial is only requested when isPlayedOnce is 1; this class never sets
            // that flag.
            if (UnityEngine.PlayerPrefs.GetInt("isPlayedOnce") == 1)
            {
                ads_.SendMessage("ShowInterstitial");
                UnityEngine.Debug.Log("ShowInterstitial func is called");
            }
        }
    }
}
