/*
 * Plays course 2. It checks the nine stages with their tees, pars and scorecard; a hole's pause,
 * water hazard and loss at par plus two; out of bounds; and the follow camera. Pars and Banners
 * are indexed from stage order and from par, and ActiveFlags reads which of the nine flags is
 * active. The stage reached is read back from PlayerPrefs, and hazard counts and scores from
 * GameController2's static arrays.
 */
using UnityEngine;
using Xunit;

// Course 2: its nine stages, a hole played as on course 1, the end screen and the follow camera.
public class CourseTwoTests
{
    /// <summary>
    /// Index 0 holds stage 1's par.
    /// </summary>
    static readonly int[] Pars = { 4, 2, 3, 3, 2, 4, 3, 4, 4 };
    /// <summary>
    /// Two strokes on a par 2, 3 or 4 give par, birdie or eagle, so the index is par − 2: a par 4
    /// picks index 2, eagleTexture.
    /// </summary>
    static readonly string[] Banners = { "parTexture", "birdTexture", "eagleTexture" };

    [Fact]
    public void Nine_stages_each_start_at_their_tee_and_par_then_the_end_screen_restarts_at_hole_one()
    {
        Play.Course(2);
        for (int stage = 1; stage <= 9; stage++)
        {
            Assert.Equal(stage.ToString(), Play.Text("holeText"));
            Assert.Equal(Pars[stage - 1].ToString(), Play.Text("parText"));
            // Scenes.Course2Tees holds each stage's tee in stage order; only x and z are compared.
            Vector3 tee = Scenes.Course2Tees[stage - 1];
            Assert.Equal(tee.x, Play.Ball.transform.position.x, 2);
            Assert.Equal(tee.z, Play.Ball.transform.position.z, 2);
            // Exactly one flag, the stage's own, must be active.
            Assert.Equal(new[] { stage }, ActiveFlags());
            // SmoothFollow.target is static and must be this stage's ball transform.
            Assert.Same(Play.Ball.transform, SmoothFollow.target);
            Play.DriveAndPutt();
            // Two strokes: an eagle on a par 4, a birdie on a par 3, par on a par 2.
            Assert.True(Play.WaitFor(() => Play.Shown(Banners[Pars[stage - 1] - 2]), 10));
            Assert.True(Play.WaitFor(() => Play.Shown("scoreCard"), 10));
            // The scorecard draws one scoreText2 entry at x 387 for each stage played, so after
            // stage n there are n, and the last one drawn shows the stage's par.
            Assert.Equal(stage, Host.Drawn.FindAll(d => d.Name == "scoreText2" && d.Rect.x == 387).Count);
            Assert.Equal(Pars[stage - 1].ToString(), Host.Drawn.FindLast(d => d.Name == "scoreText2" && d.Rect.x == 387).Text);
            // Tapping the card saves stage + 1 and brings up the next hole's HUD. After stage 9 it
            // shows the end screen instead.
            Play.Click("scoreCard");
            if (stage < 9)
            {
                Assert.Equal(stage + 1, PlayerPrefs.GetInt("stage"));
                Assert.True(Play.WaitFor(() => Play.Shown("hitBtn"), 15));
            }
        }
        Assert.True(Play.Shown("congrats"));
        Assert.True(Play.Shown("unlockMenuBtn"));
        // Restart reloads GamePlay2 at hole 1 on stage 1's tee, and the ninth entry of scorePR is
        // back to 0.
        Play.Click("unlockRestartBtn");
        Assert.Equal("GamePlay2", Host.SceneName);
        Assert.True(Play.WaitFor(() => Play.Shown("hitBtn"), 15));
        Assert.Equal("1", Play.Text("holeText"));
        Assert.Equal(Scenes.Course2Tees[0].z, Play.Ball.transform.position.z, 2);
        Assert.Equal(0, GameController2.scorePR[8]);
    }

    static int[] ActiveFlags()
    {
        GameController2 gc = Play.GC2;
        GameObject[] flags = { gc.flag1, gc.flag2, gc.flag3, gc.flag4, gc.flag5, gc.flag6, gc.flag7, gc.flag8, gc.flag9 };
        // Keeps each number n from 1 to 9 whose flag, at index n − 1, is active, in ascending
        // order.
        return System.Array.FindAll(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, n => flags[n - 1].activeSelf);
    }

    [Fact]
    public void A_hole_pauses_plays_hazards_and_is_lost_by_a_shot_settling_at_par_plus_two()
    {
        Play.Course(2);
        // Escape shows the pause screen, and restarting from it reloads GamePlay2.
        Host.Key(KeyCode.Escape);
        Assert.True(Play.Shown("pauseBG"));
        Play.Click("restartBtn");
        Assert.Equal("GamePlay2", Host.SceneName);
        Assert.True(Play.WaitFor(() => Play.Shown("hitBtn"), 15));
        // After the restart, a 0.1 s hold from the first tee ends in water: isWet is set and
        // drCount[0] becomes 1.
        Play.Shot(0.1f);
        Assert.True(Play.WaitFor(() => Play.Ball.isWet, 5));
        Assert.Equal(1, GameController2.drCount[0]);
        Play.Settle();
        // The shot into the water still counts, so shot 2 follows.
        Assert.Equal("2", Play.Text("shotText"));
        Play.Shot(1.4f);
        Play.Settle();
        Play.Club("putter", "YD5_5");
        // Three short putts bring the count to 6. The next shot on this par 4 is par plus two, and
        // after it the game-over screen shows with time stopped.
        for (int shot = 3; shot <= 5; shot++)
        {
            Play.Shot(0.1f);
            Play.Settle();
        }
        Assert.Equal("6", Play.Text("shotText"));
        Play.Shot(0.1f);
        Assert.True(Play.WaitFor(() => Play.Shown("GOBG"), 20));
        Assert.Equal(0, Time.timeScale);
        // The menu button restores timeScale to 1 and loads Menu. Play.Choose then starts course 2
        // again without a fresh run.
        Play.Click("menuBtn");
        Assert.Equal("Menu", Host.SceneName);
        Assert.Equal(1, Time.timeScale);
        Play.Choose(2);
        Assert.Equal("GamePlay2", Host.SceneName);
    }

    [Fact]
    public void Out_of_bounds_on_course_two_shows_its_picture_and_replays_the_shot()
    {
        Play.Course(2);
        // The longest wood at full charge, a 1.76 s hold on course 2, leaves the course:
        // oobTexture shows and OOBCount[0] becomes 1.
        Play.Club("woodClub", "YD274");
        Play.Shot(Play.Full);
        Assert.True(Play.WaitFor(() => Play.Shown("oobTexture"), 15));
        Assert.Equal(1, GameController2.OOBCount[0]);
        Play.Settle();
        // Once play settles, the ball is back at the tee's z and the picture is gone.
        Assert.Equal(Scenes.Course2Tees[0].z, Play.Ball.transform.position.z, 2);
        Assert.False(Play.Shown("oobTexture"));
    }

    [Fact]
    public void The_follow_camera_trails_the_ball_and_its_start_aims_the_main_camera_and_places_the_golfer()
    {
        // Reaches course 2 through the menu by hand, without waiting for the HUD, so the scene's
        // first frames can be checked.
        Play.Start();
        Play.Click("playBtn");
        Play.Click("landBtn");
        Play.Click("rightBtn");
        Play.Click("nextBtn");
        Assert.True(Play.WaitFor(() => Host.SceneName == "GamePlay2", 3));
        Host.Wait(0.1f);
        Transform main = GameObject.FindWithTag("MainCamera").transform;
        Vector3 toFlag = GameObject.FindWithTag("flag").transform.position - main.position;
        // The main camera starts aimed straight at the flag, and the golfer stands on resetPos in
        // x and z.
        Assert.True(Vector3.Distance(main.TransformDirection(Vector3.forward), toFlag * (1 / toFlag.magnitude)) < 0.01f);
        Vector3 player = GameObject.FindWithTag("Player").transform.position;
        Vector3 spot = GameObject.FindWithTag("resetPos").transform.position;
        Assert.Equal(spot.x, player.x, 2);
        Assert.Equal(spot.z, player.z, 2);
        Assert.True(Play.WaitFor(() => Play.Shown("hitBtn"), 15));
        // 1.5 s after a 1.4 s hold, the follow camera is 20 units from the ball measured flat and
        // looks straight at it.
        Play.Shot(1.4f);
        Host.Wait(1.5f);
        Transform follow = GameObject.Find("Follow Camera").transform;
        Vector3 ball = Play.Ball.transform.position;
        Vector3 back = follow.position - ball;
        Assert.Equal(20, new Vector3(back.x, 0, back.z).magnitude, 1);
        Vector3 look = ball - follow.position;
        Assert.True(Vector3.Distance(follow.TransformDirection(Vector3.forward), look * (1 / look.magnitude)) < 0.01f);

        // A full shot from there stops past the flag, so the ball turns round to face it, and the
        // camera swings round behind the ball to look the same way.
        Play.Settle();
        Play.Shot(Play.Full);
        Host.Wait(4);
        float yaw = Play.Ball.transform.eulerAngles.y;
        // A yaw between 90 and 270 degrees means the ball faces back, and the camera's yaw must
        // match it within a degree.
        Assert.InRange(yaw, 90, 270);
        Assert.InRange(follow.eulerAngles.y, yaw - 1, yaw + 1);
    }
}
