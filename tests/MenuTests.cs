/*
 * Drives the title menu: the Play tab's name, character, weather and course choices, then Next
 * with its saved choices and delayed load. It also covers the locked course, music, the two
 * outside links and the quit dialog. Each test begins with Play.Start and reads either the drawn
 * GUI items through Play or fields of the Menu component. The Menu property looks that component
 * up again on every access, so it follows a reloaded scene.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    static Menu Menu { get { return GameObject.Find("Menu").GetComponent<Menu>(); } }

    [Fact]
    public void Play_opens_the_character_tab_and_back_returns_to_the_title()
    {
        Play.Start();
        Play.Click("playBtn");
        // Play shows the name field, hides the title background and sets isPlayer.
        Assert.True(Play.Shown("nameToEdit"));
        Assert.True(Menu.isPlayer);
        Assert.False(Play.Shown("BG"));
        // The course tab is opened before Back so that the later check can show it does not
        // reappear.
        Play.Click("landBtn");
        Play.Click("backBtn");
        Host.Wait(0.1f);
        Assert.True(Play.Shown("playBtn"));
        Assert.False(Play.Shown("nameToEdit"));
        // Play again opens the character tab alone, not over the course tab left open.
        Play.Click("playBtn");
        Assert.True(Play.Shown("nameToEdit"));
        Assert.False(Play.Shown("land1"));
    }

    [Fact]
    public void The_name_takes_what_is_typed_up_to_twelve_characters()
    {
        Play.Start();
        Play.Click("playBtn");
        // Typing is cut to the first 12 characters. Two backspaces then remove "th", leaving
        // "Alexander " with its trailing space.
        Host.Type("Alexander the Great");
        Assert.Equal("Alexander th", Play.Text("textField"));
        Host.Type("\b\b");
        Assert.Equal("Alexander ", Menu.playerName);
    }

    [Fact]
    public void The_arrows_step_the_character_and_show_its_preview_within_one_to_four()
    {
        Play.Start();
        Play.Click("playBtn");
        // At character 1 no left arrow is drawn, and at character 4 no right arrow.
        Assert.False(Play.Shown("leftBtn"));
        GameObject[] previews = { Menu.player1, Menu.player2, Menu.player3, Menu.player4 };
        // Character 2 shows player3 and character 3 shows player2.
        int[] shown = { 0, 2, 1, 3 };
        for (int n = 1; n <= 4; n++)
        {
            Assert.Equal(n, Menu.playerNum);
            for (int i = 0; i < 4; i++)
            {
                // For each character exactly one preview is active, the one given by the table.
                Assert.Equal(i == shown[n - 1], previews[i].activeSelf);
            }
            if (n < 4)
            {
                Play.Click("rightBtn");
            }
        }
        Assert.False(Play.Shown("rightBtn"));
        Play.Click("leftBtn");
        Assert.Equal(3, Menu.playerNum);
        // Opening the weather tab hides all four previews.
        Play.Click("weatherBtn");
        Assert.All(previews, p => Assert.False(p.activeSelf));
    }

    [Fact]
    public void Weather_and_course_are_chosen_on_their_tabs()
    {
        Play.Start();
        Play.Click("playBtn");
        Play.Click("weatherBtn");
        // Sunny is selected at first; rainy and cloudy set weatherNum to 2 and 3.
        Assert.True(Play.Shown("sunnySelected"));
        Play.Click("rainyBtn");
        Assert.Equal(2, Menu.weatherNum);
        Play.Click("cloudyBtn");
        Assert.True(Play.Shown("cloudySelected"));
        Assert.Equal(3, Menu.weatherNum);
        Play.Click("landBtn");
        Assert.True(Play.Shown("land1"));
        // On the course tab the arrows step landNum between 1 and 2, and land2 is drawn for 2.
        Play.Click("rightBtn");
        Assert.Equal(2, Menu.landNum);
        Assert.True(Play.Shown("land2"));
        Play.Click("leftBtn");
        Assert.Equal(1, Menu.landNum);
    }

    [Fact]
    public void Next_hands_the_choices_over_and_loads_the_course_two_seconds_later()
    {
        Play.Start();
        Play.Click("playBtn");
        Host.Type("Ann");
        Play.Click("rightBtn");
        Play.Click("weatherBtn");
        Play.Click("cloudyBtn");
        Play.Click("nextBtn");
        // Next saves the choices at once: stage 0, weather 3 for cloudy, env 1, character 2 and
        // the typed name. It also sets menuLaunch to 0 and hides the banner, with no interstitial
        // on this first run.
        Assert.Equal(0, PlayerPrefs.GetInt("stage"));
        Assert.Equal(3, PlayerPrefs.GetInt("weather"));
        Assert.Equal(1, PlayerPrefs.GetInt("env"));
        Assert.Equal(2, PlayerPrefs.GetInt("playerNum"));
        Assert.Equal("Ann", PlayerPrefs.GetString("name"));
        Assert.Equal(0, PlayerPrefs.GetInt("menuLaunch"));
        Assert.True(Play.Logged("ads: HideBanner"));
        Assert.False(Play.Logged("ads: ShowInterstitial"));
        // At 1.9 s the loading picture is up while still on Menu, and by 2.0 s GamePlay has
        // loaded.
        Host.Wait(1.9f);
        Assert.True(Play.Shown("loadingBG"));
        Assert.Equal("Menu", Host.SceneName);
        Host.Wait(0.1f);
        Assert.Equal("GamePlay", Host.SceneName);

        // Once a course has been played, Next also asks for an interstitial; course 2 loads GamePlay2.
        Application.LoadLevel("Menu");
        Host.Wait(0.1f);
        Play.Click("playBtn");
        Play.Click("landBtn");
        Play.Click("rightBtn");
        Play.Click("nextBtn");
        Assert.True(Play.Logged("ads: ShowInterstitial"));
        Assert.Equal(2, PlayerPrefs.GetInt("env"));
        Host.Wait(2);
        Assert.Equal("GamePlay2", Host.SceneName);
    }

    [Fact]
    public void Next_is_not_offered_for_a_locked_second_course()
    {
        Play.Start();
        Play.Click("playBtn");
        Play.Click("landBtn");
        Play.Click("rightBtn");
        // Locking course 2 while it is shown makes the next frame draw land2Locked and no Next
        // button.
        PlayerPrefs.SetInt("land2_Unlock", 0);
        Host.Wait(0.1f);
        Assert.True(Play.Shown("land2Locked"));
        Assert.False(Play.Shown("nextBtn"));
    }

    [Fact]
    public void The_music_button_turns_the_music_off_and_on()
    {
        Play.Start();
        // The music is the AudioSource on the Menu object. The button stores soundOff 1 and stops
        // it, and a frame later the off button is drawn in its place.
        var music = Menu.GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Play.Click("musicBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("soundOff"));
        Assert.False(music.isPlaying);
        Host.Wait(0.1f);
        Assert.False(Play.Shown("musicBtn"));
        Play.Click("musicBtnOff");
        Assert.Equal(0, PlayerPrefs.GetInt("soundOff"));
        Assert.True(music.isPlaying);
    }

    [Fact]
    public void Rate_and_more_games_open_their_addresses()
    {
        Play.Start();
        Play.Click("rateBtn");
        Play.Click("moreBtn");
        // Each button logs one OpenURL line, two in all, one with each prefix checked below.
        Assert.Equal(2, Host.Log.FindAll(l => l.StartsWith("OpenURL ")).Count);
        Assert.Contains(Host.Log, l => l.StartsWith("OpenURL market://details?id="));
        Assert.Contains(Host.Log, l => l.StartsWith("OpenURL https://"));
    }

    [Fact]
    public void Escape_asks_to_quit_no_resumes_and_yes_quits()
    {
        Play.Start();
        // Escape shows the quit dialog and stops time; No restores timeScale, and the dialog is
        // gone a frame later.
        Host.Key(KeyCode.Escape);
        Assert.True(Play.Shown("QuitBG"));
        Assert.Equal(0, Time.timeScale);
        Play.Click("noBtn");
        Assert.Equal(1, Time.timeScale);
        Host.Wait(0.1f);
        Assert.False(Play.Shown("QuitBG"));
        // During the loading wait the dialog shows over the loading picture, and No lets it load.
        Play.Click("playBtn");
        Play.Click("nextBtn");
        // Half a second into the load wait, Escape draws the dialog in place of the loading
        // picture. After No the load still completes, 2.1 s after Next.
        Host.Wait(0.5f);
        Host.Key(KeyCode.Escape);
        Assert.True(Play.Shown("QuitBG"));
        Assert.False(Play.Shown("loadingBG"));
        Play.Click("noBtn");
        Host.Wait(1.6f);
        Assert.Equal("GamePlay", Host.SceneName);
        Application.LoadLevel("Menu");
        Host.Wait(0.1f);
        // Back on the menu, Escape and then Yes quit the host.
        Host.Key(KeyCode.Escape);
        Play.Click("yesBtn");
        Assert.True(Host.HasQuit);
    }
}
