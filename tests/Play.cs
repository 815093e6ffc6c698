// Helpers that drive the example's scenes through the host's calls, as the example's start does.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    // A fresh run at the menu's title screen.
    public static void Start(int seed = 1)
    {
        Host.Reset();
        Host.LogWriter = TextWriter.Null;
        Host.Seed(seed);
        // The game's own statics outlive a scene, as in one run of the game; each test is a new run.
        GameController.drowned = GameController.OOB = false;
        GameController2.drowned = GameController2.OOB = false;
        Scenes.Register();
        Host.Load("Menu");
        Host.Wait(0.1f);
    }

    public static GuiItem Item(string name)
    {
        return Host.Drawn.LastOrDefault(d => d.Name == name);
    }

    public static bool Shown(string name)
    {
        return Item(name) != null;
    }

    public static string Text(string name)
    {
        return Item(name)?.Text;
    }

    public static void Click(string name)
    {
        GuiItem item = Item(name);
        Assert.True(item != null, name + " is not on the screen");
        Host.Click(item.Rect.x + item.Rect.width / 2, item.Rect.y + item.Rect.height / 2);
        // One more frame, so that the screen shows what the click changed.
        Host.Frame();
    }

    public static bool Logged(string line)
    {
        return Host.Log.Contains(line);
    }

    public static bool WaitFor(Func<bool> condition, float seconds)
    {
        for (int i = 0; i < seconds * 60 && !condition(); i++)
        {
            Host.Frame();
        }
        return condition();
    }

    // From the title through Next to the first hole's HUD of course 1 or 2.
    public static void Course(int course, int seed = 1)
    {
        Start(seed);
        Choose(course);
    }

    // From the menu's title, as after the game's menu button, to the first hole's HUD.
    public static void Choose(int course)
    {
        Click("playBtn");
        if (course == 2)
        {
            Click("landBtn");
            Click("rightBtn");
        }
        Click("nextBtn");
        Assert.True(WaitFor(() => Host.SceneName != "Menu", 3));
        Assert.True(WaitFor(() => Shown("hitBtn"), 15));
    }

    // Holds the hit button for the given time and lets go; the HUD comes back once play can go on.
    public static void Shot(float seconds)
    {
        Assert.True(WaitFor(() => Shown("hitBtn"), 30), "the HUD is not up");
        GuiItem hit = Item("hitBtn");
        Host.Press(hit.Rect.x + 90, hit.Rect.y + 90);
        Host.Wait(seconds);
        Host.Release();
    }

    // The hold that charges the bar to the top: course 2's bar moves half as fast.
    public static float Full { get { return PlayerPrefs.GetInt("env") == 2 ? 1.76f : 0.88f; } }

    // Waits for the HUD that comes back once the shot has been played out.
    public static void Settle()
    {
        Host.Wait(1);
        Assert.True(WaitFor(() => Shown("hitBtn"), 40), "play did not come back after the shot");
    }

    // Opens the club panel, picks a family and a distance, and closes it again.
    public static void Club(string family, string distance)
    {
        // The back buttons take a tap again 0.25 s of game time after the last one.
        Host.Wait(0.3f);
        Assert.True(WaitFor(() => Shown("hitBtn"), 30));
        Click(Host.Drawn.Last(d => d.Name != null && d.Name.StartsWith("stickBtn")).Name);
        Click(family);
        Click(distance);
        Click("backBtn");
        Host.Wait(0.3f);
        Click("backBtn");
    }

    // A full wood shot to putting range, then a full putt towards the cup.
    public static void DriveAndPutt()
    {
        Club("woodClub", "YD228");
        Shot(Full);
        Settle();
        Club("putter", "YD13");
        Shot(Full);
    }

    // Holes out and waits for the scorecard.
    public static void HoleOut()
    {
        DriveAndPutt();
        Assert.True(WaitFor(() => Shown("scoreCard"), 20), "the ball was not holed");
    }

    public static GameController GC { get { return Find<GameController>("GC"); } }

    public static GameController2 GC2 { get { return Find<GameController2>("GC"); } }

    public static T Find<T>(string tag) where T : Component
    {
        return GameObject.FindWithTag(tag).GetComponent<T>();
    }

    public static Ball Ball { get { return Find<Ball>("ball"); } }

    public static float ToFlag()
    {
        return Vector3.Distance(Ball.transform.position, GameObject.FindWithTag("ref").transform.position);
    }
}
