/*
 * Plays course 1 through the game's own screens using the Play helpers. Each test starts a fresh
 * run and goes from the menu's title to the first hole. It then checks one of the following: the
 * hole's setup, the opening fade and HUD, turning the aim, the club panel, charging and releasing
 * the swing, or what follows once the ball settles. Play.Start resets the controllers' shared
 * statics first, and the assembly turns off parallel runs, because every test drives the one host.
 * Play.WaitFor checks its condition once a frame, up to sixty frames for each second of its limit.
 */
using System;
using UnityEngine;
using Xunit;

// A hole of course 1: the start, the HUD, aiming, the clubs, the swing and what follows a shot.
public class CourseOneTests
{
    /// <summary>
    /// FindWithTag gives null when no active object carries the tag, so a missing tag ends the test
    /// with a null reference rather than a failed assertion.
    /// </summary>
    static Vector3 Position(string tag)
    {
        return GameObject.FindWithTag(tag).transform.position;
    }

    /// <summary>
    /// Compares by straight-line distance, so the default allows a hundredth of a unit in any
    /// direction; the message prints both vectors on failure.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual, float within = 0.01f)
    {
        Assert.True(Vector3.Distance(expected, actual) < within, $"expected {expected}, was {actual}");
    }

    [Fact]
    public void The_hole_starts_at_stage_ones_tee_with_its_par_flag_player_wind_and_labels()
    {
        // The right arrow picks character 2 before Next. Waiting 1.9 s still leaves the menu up
        // and 2.0 s reaches the course, so 2.1 s lands in GamePlay.
        Play.Start(seed: 3);
        Play.Click("playBtn");
        Play.Click("rightBtn");
        Play.Click("nextBtn");
        Host.Wait(2.1f);
        Assert.Equal("GamePlay", Host.SceneName);
        GameController gc = Play.GC;
        Near(new Vector3(-42.9f, -0.558f, -190.4f), Play.Ball.transform.position);
        Assert.Equal(1, gc.hole);
        // parOH is static and zero-based, so index 0 holds hole 1's par.
        Assert.Equal(3, GameController.parOH[0]);
        Assert.True(gc.flag1.activeSelf);
        Assert.False(gc.flag2.activeSelf || gc.flag3.activeSelf);
        // Character 2 plays as player3, as on the menu's preview.
        Assert.True(gc.player3.activeSelf);
        Assert.False(gc.player1.activeSelf || gc.player2.activeSelf || gc.player4.activeSelf);
        // The hole label slides left: its x is sampled, half a second passes, and it must then be
        // smaller.
        float x = Play.Item("hole1Lab").Rect.x;
        Host.Wait(0.5f);
        Assert.True(Play.Item("hole1Lab").Rect.x < x);
        // The two sounds are found in the log in turn, allowing 3 s and then 12 more, at most 180
        // and 720 frames.
        Assert.True(Play.WaitFor(() => Play.Logged("audio PlayOneShot holeOneSound"), 3));
        Assert.True(Play.WaitFor(() => Play.Logged("audio PlayOneShot parThreeSound"), 12));
        Assert.True(Play.WaitFor(() => Play.Shown("hitBtn"), 10));
        // The wind text starts with a whole number and a space. That number is parsed and must lie
        // in one to five, and windLeft decides which of the two wind logos is drawn.
        int wind = int.Parse(Play.Text("windText").Split(' ')[0]);
        Assert.InRange(wind, 1, 5);
        Assert.True(Play.Shown(gc.windLeft ? "windLogo" : "windLogo2"));
    }

    [Fact]
    public void The_players_fading_event_starts_the_opening_fade_that_ends_with_the_hud()
    {
        Play.Start();
        Play.Click("playBtn");
        Play.Click("nextBtn");
        Host.Wait(2.1f);
        Assert.Equal("GamePlay", Host.SceneName);
        // After 3.5 s in the scene neither fade flag is set yet. fadeOut must then start within
        // one second while the HUD is still hidden.
        Host.Wait(3.5f);
        Assert.False(Play.GC.fadeOut || Play.GC.fadeIn);
        Assert.True(Play.WaitFor(() => Play.GC.fadeOut, 1));
        Assert.False(Play.Shown("hitBtn"));
        Assert.True(Play.WaitFor(() => Play.Shown("hitBtn"), 10));
        // The HUD opens at score 0, shot 1, hole 1, par 3 and the default club's 228 YD. nameText
        // is empty because no name was typed on the menu.
        Assert.Equal("0", Play.Text("scoreText"));
        Assert.Equal("1", Play.Text("shotText"));
        Assert.Equal("3", Play.Text("parText"));
        Assert.Equal("1", Play.Text("holeText"));
        Assert.Equal("228 YD", Play.Text("stickPowText"));
        Assert.Equal("", Play.Text("nameText"));
        // The item's name is the assertion message, so a failure says which one is missing.
        foreach (string shown in new[] { "weather1", "land1", "avatar1", "powerBar", "powerBarBG", "stickBtn1", "pauseBtn" })
        {
            Assert.True(Play.Shown(shown), shown);
        }
        Assert.True(Play.Ball.GetComponent<Renderer>().enabled);
        // GameObject.Find returns null for an absent or inactive object, so BallDis must not be
        // active at the start.
        Assert.Null(GameObject.Find("BallDis"));
    }

    [Fact]
    public void Dragging_turns_the_aim_about_the_ball_within_its_band()
    {
        Play.Course(1);
        // The aim indicator carries the PPP tag and starts facing 180 degrees about y.
        Transform aim = GameObject.FindWithTag("PPP").transform;
        Assert.Equal(180, aim.localEulerAngles.y, 1);
        float distance = Vector3.Distance(aim.position, Play.Ball.transform.position);
        // A 50 px drag to the right gives 185 to 197 degrees after half a second. Held three
        // seconds more, it stops at 198 to 199, so the turn is bounded rather than growing with
        // time.
        Host.Press(400, 400);
        Host.Move(450, 400);
        Host.Wait(0.5f);
        float turned = aim.localEulerAngles.y;
        Assert.InRange(turned, 185, 197);
        Host.Wait(3);
        Assert.InRange(aim.localEulerAngles.y, 198, 199);
        // The indicator turns about the ball: its distance from the ball is kept to three
        // decimals.
        Assert.Equal(distance, Vector3.Distance(aim.position, Play.Ball.transform.position), 3);
        Host.Release();
        // A 400 px drag to the left turns the other way, again into a bounded band of 156 to 158
        // degrees.
        Host.Press(600, 400);
        Host.Move(200, 400);
        Host.Wait(3);
        Assert.InRange(aim.localEulerAngles.y, 156, 158);
        Host.Release();
        // A drag that starts within 300 px of the right edge is the hit button's.
        float before = aim.localEulerAngles.y;
        Host.Press(1000, 300);
        Host.Move(600, 300);
        Host.Wait(1);
        Host.Release();
        Assert.Equal(before, aim.localEulerAngles.y, 3);
        // The shot goes where the indicator points.
        Vector3 forward = Play.Ball.cam_forward;
        Assert.Equal(-aim.TransformDirection(Vector3.forward).x, -forward.x, 3);
    }

    [Fact]
    public void The_club_panel_sets_the_distance_of_each_club_and_stops_time_while_open()
    {
        // Opening the panel sets timeScale to 0, and the first back button restores it to 1.
        Play.Course(1);
        Play.Click("stickBtn1");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Shown("woodClub") && Play.Shown("ironClub") && Play.Shown("putter"));
        // Choosing the iron family offers three distances and sets stickPow to the shortest, 142,
        // before any distance is picked.
        Play.Click("ironClub");
        Assert.True(Play.Shown("YD142") && Play.Shown("YD170") && Play.Shown("YD195"));
        Assert.Equal(142, Play.GC.stickPow);
        // Picking 195 sets BYD195 at once, but the HUD text only shows it after both back buttons.
        Play.Click("YD195");
        Assert.True(Play.GC.BYD195);
        Play.Click("backBtn");
        Assert.Equal(1, Time.timeScale);
        // The 0.3 s wait lets the second back button take the tap.
        Host.Wait(0.3f);
        Play.Click("backBtn");
        Assert.True(Play.WaitFor(() => Play.Shown("hitBtn"), 1));
        Assert.Equal("195 YD", Play.Text("stickPowText"));
        // With an iron chosen, the HUD club button becomes stickBtn2 and only the iron model is
        // rendered.
        Assert.True(Play.Shown("stickBtn2"));
        Assert.True(GameObject.FindWithTag("iron").GetComponent<Renderer>().enabled);
        Assert.False(GameObject.FindWithTag("wood").GetComponent<Renderer>().enabled);
        // Play.Club repeats the panel sequence. The putter gives hitKind 2 and the wood hitKind 1,
        // and the distance shows with a decimal point though the item's name uses an underscore.
        Play.Club("putter", "YD8_5");
        Assert.Equal("8.5 YD", Play.Text("stickPowText"));
        Assert.Equal(2, Play.GC.hitKind);
        Play.Club("woodClub", "YD274");
        Assert.Equal("274 YD", Play.Text("stickPowText"));
        Assert.Equal(1, Play.GC.hitKind);
    }

    [Fact]
    public void Holding_the_hit_button_charges_the_bar_back_and_forth_and_letting_go_swings()
    {
        Play.Course(1);
        // Play.Shot presses 90 px into the hit button, holds for half a second and lets go.
        Play.Shot(0.5f);
        Ball ball = Play.Ball;
        // 31 frames of 6 units: the bar has risen from 770 to 584, a power of 46.4.
        Assert.Equal((770f - 584f) / 321f * 80f, ball.forceCo, 2);
        // Letting go sets player1's hitBig flag. Within a second the ball is in flight (betShot)
        // at over 20 units a second, and it is not a bad shot.
        Assert.True(Play.GC.player1.GetComponent<Animator>().GetBool("hitBig"));
        Assert.True(Play.WaitFor(() => ball.betShot, 1));
        Assert.True(ball.GetComponent<Rigidbody>().velocity.magnitude > 20);
        Assert.False(ball.badShot);

        // A second fresh run holds for 1.2 s, longer than the 0.88 s that Play.Full takes on
        // course 1 to reach the top.
        Play.Course(1);
        GuiItem hit = Play.Item("hitBtn");
        Host.Press(hit.Rect.x + 90, hit.Rect.y + 90);
        Host.Wait(1.2f);
        // Past the top the bar turns back down while the button is held.
        Assert.True(Play.GC.barDown);
        Assert.InRange(Play.GC.barH, 500, 600);
        Host.Release();
        // Released on the way down, the shot is still played, and the HUD returns once the ball
        // has stopped flying. The limit is 30 s, or 1800 frames.
        Assert.True(Play.WaitFor(() => !Play.Ball.betShot && Play.Shown("hitBtn"), 30));
    }

    [Fact]
    public void A_shot_under_thirty_power_is_played_at_thirty_as_a_bad_shot()
    {
        Play.Course(1);
        // About 6 frames at 6 units a frame give 36 / 321 × 80 ≈ 9 power. That is under 30, so
        // forceCo is raised to exactly 30 and badShot is set.
        Play.Shot(0.1f);
        Assert.True(Play.WaitFor(() => Play.Ball.betShot, 2));
        Assert.Equal(30, Play.Ball.forceCo);
        Assert.True(Play.Ball.badShot);
    }

    [Fact]
    public void After_the_ball_stops_the_shot_is_counted_and_scored_and_the_golfer_walks_to_it()
    {
        Play.Course(1);
        // The tee position is kept to measure the first shot against.
        Vector3 tee = Play.Ball.transform.position;
        Play.Shot(0.7f);
        // In flight the wood2 model is rendered in place of wood, and the two swap back once play
        // settles.
        Assert.True(Play.WaitFor(() => GameObject.FindWithTag("wood2").GetComponent<Renderer>().enabled, 2));
        Play.Settle();
        Ball ball = Play.Ball;
        Assert.Equal("2", Play.Text("shotText"));
        float first = Vector3.Distance(tee, ball.transform.position);
        // shotLength and the span from the ball's lastPos both equal the straight distance from
        // the tee.
        Assert.Equal(first, Play.GC.shotLength, 2);
        Assert.Equal(first, Vector3.Distance(ball.lastPos, ball.transform.position), 2);
        Assert.False(GameObject.FindWithTag("wood2").GetComponent<Renderer>().enabled);
        Assert.True(GameObject.FindWithTag("wood").GetComponent<Renderer>().enabled);
        // Only x and z are compared, so the golfer is set onto resetPos on the ground plane while
        // its height may differ.
        Vector3 player = Position("Player"), spot = Position("resetPos");
        Assert.Equal(spot.x, player.x, 2);
        Assert.Equal(spot.z, player.z, 2);
        Near(Position("indicPos"), Position("PPP"));
        // The score is the shot length times three, truncated: a shot of 50.4 units gives 151.
        Assert.Equal(((int)(first * 3)).ToString(), Play.Text("scoreText"));
    }

    [Fact]
    public void Within_putting_range_the_golfer_goes_to_the_putting_spot_and_the_reset_brings_play_back()
    {
        Play.Course(1);
        // Play.Full charges the bar to the top. With the default seed, that leaves the ball 25 to
        // 50 units from the flag, in putting range.
        Play.Shot(Play.Full);
        Assert.True(Play.WaitFor(() => Play.GC.putting, 20));
        Assert.InRange(Play.ToFlag(), 25, 50);
        // In putting mode prePut is set, the golfer stands at prePutPos and playerCam is active.
        Assert.True(Play.WaitFor(() => Play.GC.player1.GetComponent<Animator>().GetBool("prePut"), 10));
        Near(Position("prePutPos"), Position("Player"));
        Assert.True(Play.GC.playerCam.activeSelf);
        // Over half a second the player camera moves but keeps its distance from the golfer to two
        // decimals, so it circles the golfer.
        Vector3 camera = Play.GC.playerCam.transform.position;
        Host.Wait(0.5f);
        Assert.True(Vector3.Distance(camera, Play.GC.playerCam.transform.position) > 0.1f);
        Assert.Equal(Vector3.Distance(camera, Position("Player")), Vector3.Distance(Play.GC.playerCam.transform.position, Position("Player")), 2);
        // putting clears within 5 s. After settling it is shot 2, the player camera is off and the
        // golfer stands within 3 units of the ball.
        Assert.True(Play.WaitFor(() => !Play.GC.putting, 5));
        Play.Settle();
        Assert.Equal("2", Play.Text("shotText"));
        Assert.False(Play.GC.playerCam.activeSelf);
        Assert.True(Vector3.Distance(Position("Player"), Play.Ball.transform.position) < 3);
    }

    [Fact]
    public void The_tee_goes_two_seconds_after_the_first_hit_and_the_camera_follows_the_ball_to_the_target()
    {
        Play.Course(1);
        // Before the shot the main camera looks straight at the ref object: its unit forward
        // vector and the normalised direction differ by under 0.01.
        Transform camera = GameObject.Find("Main Camera").transform;
        Transform target = GameObject.FindWithTag("ref").transform;
        Vector3 toTarget = target.position - camera.position;
        Assert.True(Vector3.Distance(camera.TransformDirection(Vector3.forward), toTarget * (1 / toTarget.magnitude)) < 0.01f);
        Play.Shot(0.7f);
        // The log line marks the hit. The tee is still found 1.9 s later and is gone by 2.1 s.
        Assert.True(Play.WaitFor(() => Play.Logged("bat ghooma"), 2));
        Host.Wait(1.9f);
        Assert.NotNull(GameObject.FindWithTag("tee"));
        Host.Wait(0.2f);
        Assert.Null(GameObject.FindWithTag("tee"));
        // Half a second later the camera trails the ball by 10 to 16 units along z and looks
        // straight at it.
        Host.Wait(0.5f);
        Vector3 ball = Play.Ball.transform.position;
        Assert.InRange(Math.Abs(camera.position.z - ball.z), 10, 16);
        Vector3 look = ball - camera.position;
        Assert.True(Vector3.Distance(camera.TransformDirection(Vector3.forward), look * (1 / look.magnitude)) < 0.01f);
    }
}
