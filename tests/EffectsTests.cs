/*
 * Checks the scrolling water of both courses, the menu's water with its switchable wave mesh, and
 * the Dist log on course 1's tee. Offset reads the vertical texture offset from a tagged object's
 * material. One second of waiting is counted as sixty frames, matching the frame count
 * Play.WaitFor assumes.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

// The water effects of the courses and the menu, and Dist on the tee.
public class EffectsTests
{
    static float Offset(string tag)
    {
        return GameObject.FindWithTag(tag).GetComponent<Renderer>().material.mainTextureOffset.y;
    }

    /// <summary>
    /// Each row gives a course and the steps per frame for water and water2. After 60 frames the
    /// offset moves by 60 × step: for example, 0.03 for course 1's water and 0.012 for course 2's
    /// water2.
    /// </summary>
    [Theory]
    [InlineData(1, 0.0005f, -0.0005f)]
    [InlineData(2, 0.002f, 0.0002f)]
    public void The_course_water_scrolls_by_its_step_a_frame_and_stands_while_time_is_stopped(int course, float water, float water2)
    {
        Play.Course(course);
        float before = Offset("water"), before2 = Offset("water2");
        Host.Wait(1);
        Assert.Equal(before + 60 * water, Offset("water"), 3);
        Assert.Equal(before2 + 60 * water2, Offset("water2"), 3);
        // Escape pauses, and the offset must then be exactly unchanged over a second.
        Host.Key(KeyCode.Escape);
        before = Offset("water");
        Host.Wait(1);
        Assert.Equal(before, Offset("water"));
    }

    [Fact]
    public void The_menu_water_moves_and_waves_and_a_key_or_click_changes_it_in_turn()
    {
        Play.Start();
        GameObject water = GameObject.Find("Water");
        Material material = water.GetComponent<Renderer>().material;
        Host.Wait(1);
        // The expected offset is recomputed with the same PingPong rule from the current Time.time
        // and checked on both axes to four decimals.
        float expected = Mathf.PingPong(Time.time * 0.7f, 100) * 0.15f;
        Assert.Equal(expected, material.mainTextureOffset.x, 4);
        Assert.Equal(expected, material.mainTextureOffset.y, 4);
        Assert.Equal(0.5f, material.color.a);
        Assert.Equal(3, material.mainTextureScale.x);
        ChangeWater change = GameObject.Find("ChangeWater").GetComponent<ChangeWater>();
        Assert.Null(GameObject.Find("Waves"));
        // Waves is inactive until a click, so Find gave null. The click switches to waters[1] and
        // hides the plain water.
        Host.Click(50, 50);
        GameObject waves = change.waters[1];
        Assert.True(waves.activeSelf);
        Assert.False(water.activeSelf);
        Mesh mesh = waves.GetComponent<MeshFilter>().mesh;
        Vector3[] rest = mesh.vertices;
        Host.Wait(0.5f);
        // Vertex 5 keeps its x but its height moves by at most about ten units, and neighbours
        // differ in height. At least one normal tilts from straight up, so the normals follow the
        // waves.
        Vector3[] moved = mesh.vertices;
        Assert.Equal(rest[5].x, moved[5].x);
        Assert.NotEqual(moved[5].y, moved[6].y);
        Assert.InRange(moved[5].y - rest[5].y, -10, 10.3f);
        Assert.Contains(mesh.normals, n => n.y < 0.99f);
        // Escape switches back to the plain water.
        Host.Key(KeyCode.Escape);
        Assert.True(water.activeSelf);
        Assert.False(waves.activeSelf);
    }

    [Fact]
    public void Dist_logs_the_distance_from_the_tee_to_the_flag_each_frame()
    {
        Play.Start();
        Play.Click("playBtn");
        Play.Click("nextBtn");
        Assert.True(Play.WaitFor(() => Host.SceneName == "GamePlay", 3));
        // The log is cleared once the scene has loaded, so exactly one second is counted: sixty
        // lines of the flag distance in invariant format.
        Host.Log.Clear();
        Host.Wait(1);
        string distance = Scenes.FlagDistance.ToString(CultureInfo.InvariantCulture);
        Assert.Equal(60, Host.Log.FindAll(l => l == distance).Count);
    }
}
