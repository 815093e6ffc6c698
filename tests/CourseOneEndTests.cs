/*
 * Drives course 1 and checks how a hole ends. Each test starts with Play.Course(1) and hits shots
 * at a given strength. It then waits, up to a time limit, with WaitFor, Settle or Host.Wait before
 * asserting. Results are read from the Host log, the GUI items drawn in a frame, PlayerPrefs,
 * Time.timeScale and the controllers' static per-hole arrays, indexed from 0 for hole 1.
 */
using UnityEngine;
using Xunit;

// How a hole of course 1 ends: hazards, losing, holing out, the scorecard, the next hole and pause.
public class CourseOneEndTests
{
    [Fact]
    public void A_ball_in_the_water_splashes_counts_a_drowning_and_is_played_again_from_its_last_spot()
    {
        Play.Course(1);
        Vector3 tee = Play.Ball.transform.position;
        // A 0.1 shot from the tee is too weak to cross the pond, so it lands in the water.
        Play.Shot(0.1f);
        Assert.True(Play.WaitFor(() => Play.Ball.isWet, 5));
        Assert.NotNull(GameObject.FindWithTag("splash"));
        Assert.Equal(1, GameController.drCount[0]);
        Assert.True(GameController.drowned);
        // The drowning texture is checked only after one more frame has been drawn.
        Host.Frame();
        Assert.True(Play.Shown("drownTexture"));
        Host.Wait(1.2f);
        Assert.True(Play.GC.playerCam.activeSelf);
        // 4.2 s after the drowning the splash object is gone, and Settle then waits for the
        // replayed ball to come to rest.
        Host.Wait(3);
        Assert.Null(GameObject.FindWithTag("splash"));
        Play.Settle();
        Assert.False(Play.Ball.isWet);
        // The ball is replayed from its last spot, which here is the tee; only z is compared, to
        // two decimal places.
        Assert.Equal(tee.z, Play.Ball.transform.position.z, 2);
        Assert.True(Play.Ball.GetComponent<Renderer>().enabled);
        // shotText shows the next stroke's number: the drowned shot counted as stroke 1 with no
        // extra stroke added, so the retry is 2.
        Assert.Equal("2", Play.Text("shotText"));
        // The retry is played like any shot.
        Play.Shot(0.7f);
        Play.Settle();
        Assert.Equal("3", Play.Text("shotText"));
        // A 0.7 shot from the tee must land more than Scenes.PondFar past it.
        Assert.True(Play.Ball.transform.position.z > tee.z + Scenes.PondFar);
    }

    [Fact]
    public void A_ball_out_of_bounds_counts_and_is_played_again_from_its_last_spot()
    {
        Play.Course(1);
        Vector3 tee = Play.Ball.transform.position;
        // The woodClub set to YD274 at full strength sends the ball out of bounds from the tee.
        Play.Club("woodClub", "YD274");
        Play.Shot(Play.Full);
        Assert.True(Play.WaitFor(() => Play.Logged("out of bounds"), 15));
        Assert.Equal(1, GameController.OOBCount[0]);
        Assert.True(Play.WaitFor(() => Play.Shown("oobTexture"), 1));
        Play.Settle();
        Assert.Equal(tee.z, Play.Ball.transform.position.z, 2);
        Assert.Equal("2", Play.Text("shotText"));
    }

    [Fact]
    public void A_hazard_at_par_plus_two_loses_the_hole_and_restart_or_menu_plays_it_again()
    {
        Play.Course(1);
        Lose();
        Assert.True(Play.Logged("ads: showVideoAd"));
        Assert.True(Play.Logged("audio PlayOneShot lose"));
        Play.Click("restartBtn");
        // Restart reloads the GamePlay scene, and the hole and shot counts are back at 1.
        Assert.Equal("GamePlay", Host.SceneName);
        Assert.True(Play.WaitFor(() => Play.Shown("hitBtn"), 15));
        Assert.Equal("1", Play.Text("holeText"));
        Assert.Equal("1", Play.Text("shotText"));
        Lose();
        Play.Click("menuBtn");
        Assert.Equal("Menu", Host.SceneName);
        // Going to the menu sets time back to 1, which Lose left at 0.
        Assert.Equal(1, Time.timeScale);
        Play.Choose(1);
        Assert.Equal("1", Play.Text("shotText"));
    }

    // Five weak shots into the pond: the fifth, at par + 2, loses the hole.
    static void Lose()
    {
        // Hole 1 is par 3, so par + 2 is 5: four weak shots each drown and are replayed, which
        // brings shotText to 5.
        for (int shot = 1; shot <= 4; shot++)
        {
            Play.Shot(0.1f);
            Play.Settle();
        }
        Assert.Equal("5", Play.Text("shotText"));
        Play.Shot(0.1f);
        // The fifth drowning, at par + 2, starts the lose animation on the player within 5 s.
        Assert.True(Play.WaitFor(() => Play.GC.player1.GetComponent<Animator>().GetBool("putLose"), 5));
        Assert.False(Play.GC.isGO);
        Assert.True(Play.WaitFor(() => Play.Shown("GOBG"), 6));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Holing_out_shows_the_banner_and_the_scorecard_and_a_tap_goes_to_the_next_hole()
    {
        Play.Course(1);
        Play.DriveAndPutt();
        Assert.True(Play.WaitFor(() => Play.Logged("Hole!!"), 10));
        Host.Frame();
        Assert.True(Play.Logged("audio PlayOneShot clap"));
        // Two strokes on a par 3: a birdie.
        Assert.True(Play.Shown("birdTexture"));
        // The score holds 3 x the length of the drive (the putt that holes out is not measured).
        int score = (int)GameController.scorePR[0];
        // For a drive of 140 to 170 units, the score lies between 420 and 510.
        Assert.InRange(score, 3 * 140, 3 * 170);
        Assert.Equal(score, PlayerPrefs.GetInt("totalScore"));
        Assert.True(Play.WaitFor(() => Play.Shown("scoreCard"), 8));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Logged("audio PlayOneShot success"));
        // Row 255 is hole 1: the score, 90, par 3, the two penalty columns at 0, and the net
        // score.
        Assert.Equal(new[] { score.ToString(), "90", "3", "0", "0", score.ToString() }, Row(255));
        Play.Click("scoreCard");
        Assert.Equal(2, PlayerPrefs.GetInt("stage"));
        Assert.True(Play.WaitFor(() => Play.Shown("hitBtn"), 15));
        Assert.Equal("2", Play.Text("holeText"));
        Assert.Equal("2", Play.Text("parText"));
        Assert.Equal(Scenes.Course1Tees[1].z, Play.Ball.transform.position.z, 2);
    }

    /// <summary>
    /// Returns, in drawing order, the texts of every scoreText2 item drawn at height y; each y is
    /// one scorecard row.
    /// </summary>
    static string[] Row(float y)
    {
        return Host.Drawn.FindAll(d => d.Name == "scoreText2" && d.Rect.y == y).ConvertAll(d => d.Text).ToArray();
    }

    [Fact]
    public void Three_holes_fill_the_scorecard_with_penalties_and_then_course_two_begins()
    {
        Play.Course(1);
        Play.HoleOut();
        Play.Click("scoreCard");
        // Hole 2, par 2: a drowning first, so three strokes, one over par.
        Play.Shot(0.1f);
        Play.Settle();
        Play.DriveAndPutt();
        Assert.True(Play.WaitFor(() => Play.Shown("dblBoogiTexture"), 10));
        Assert.True(Play.WaitFor(() => Play.Shown("scoreCard"), 10));
        float second = GameController.scorePR[1];
        // The drowning column shows a penalty only while the drowned flag is up, which the retry
        // clears; the net takes it off all the same.
        Assert.Equal(new[] { second.ToString(), "90", "2", "0", "0", (second - 100).ToString() }, Row(300));
        Play.Click("scoreCard");
        // Hole 3, par 3: out of bounds first.
        Play.Club("woodClub", "YD274");
        Play.Shot(Play.Full);
        Play.Settle();
        Play.HoleOut();
        // Each hole has one scoreText2 item at x 387, so the card now holds three rows, at y 255,
        // 300 and 345.
        Assert.Equal(3, Host.Drawn.FindAll(d => d.Name == "scoreText2" && d.Rect.x == 387).Count);
        float third = GameController.scorePR[2];
        // Out of bounds shows -100 in the fourth column, and the net takes it off.
        Assert.Equal(new[] { third.ToString(), "90", "3", "-100", "0", (third - 100).ToString() }, Row(345));
        // The saved total is the sum of the three holes' scores, each cut to an int.
        int total = (int)GameController.scorePR[0] + (int)second + (int)third;
        Assert.Equal(total, PlayerPrefs.GetInt("totalScore"));
        Play.Click("scoreCard");
        // After the third hole the click loads course two, saves env 2 and starts at hole 1, par
        // 4, with its scores and counts at zero.
        Assert.Equal("GamePlay2", Host.SceneName);
        Assert.Equal(2, PlayerPrefs.GetInt("env"));
        Assert.True(Play.WaitFor(() => Play.Shown("hitBtn"), 15));
        Assert.Equal("1", Play.Text("holeText"));
        Assert.Equal("4", Play.Text("parText"));
        Assert.Equal(0, GameController2.scorePR[0]);
        Assert.Equal(0, GameController2.drCount[1]);
    }

    [Fact]
    public void With_course_two_locked_the_end_of_course_one_offers_the_unlock_screen()
    {
        Play.Course(1);
        for (int hole = 1; hole <= 3; hole++)
        {
            Play.HoleOut();
            if (hole < 3)
            {
                Play.Click("scoreCard");
            }
        }
        // Locking course two just before the last click makes the end of course 1 show the unlock
        // screen instead of loading GamePlay2.
        PlayerPrefs.SetInt("land2_Unlock", 0);
        Play.Click("scoreCard");
        Assert.True(Play.Shown("levelUnlockBG"));
        // Showing the screen already saves course two as unlocked.
        Assert.Equal(1, PlayerPrefs.GetInt("land2_Unlock"));
        Play.Click("unlockNextBtn");
        Assert.Equal("GamePlay2", Host.SceneName);
        Assert.Equal(1, PlayerPrefs.GetInt("stage"));
    }

    [Fact]
    public void Pause_stops_time_and_offers_menu_restart_and_resume()
    {
        Play.Course(1);
        Host.Key(KeyCode.Escape);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Shown("pauseBG"));
        Play.Click("resumeBtn");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Play.Shown("pauseBG"));
        Play.Click("pauseBtn");
        // The pause button also logs an interstitial ad, which Escape did not need.
        Assert.True(Play.Logged("ads: ShowInterstitial"));
        Assert.Equal(0, Time.timeScale);
        Play.Click("restartBtn");
        Assert.Equal("GamePlay", Host.SceneName);
        // Restart from pause sets time back to 1 as well as reloading the scene.
        Assert.Equal(1, Time.timeScale);
        Assert.True(Play.WaitFor(() => Play.Shown("hitBtn"), 15));
        Host.Key(KeyCode.Escape);
        Play.Click("menuBtn");
        Assert.Equal("Menu", Host.SceneName);
        Assert.Equal(1, Time.timeScale);
    }
}
