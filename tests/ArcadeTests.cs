/*
 * Plays five scenes through Game.Start and the Driver it returns, feeding text commands such as
 * wait, click, tap, hold, release and axis. It then checks objects found by name or type and the
 * shared easy.me flags isfinish and youwin. Every test starts its own scene first, and each assert
 * reads state at that moment, so moving a command or changing a wait length changes what is
 * checked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ArcadeTests
{
    /// <summary>
    /// Counts Transforms whose name matches exactly, so spawned copies must be asked for with
    /// Unity's "(Clone)" suffix, as in "Duck(Clone)".
    /// </summary>
    static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.name == name);

    [Fact]
    public void Duck_hides_the_car_spawns_ducks_and_ends_at_60_seconds()
    {
        Driver d = Game.Start("Duck");
        // Kept as a reference while the car is hidden, so the last assert checks this same object
        // once it is shown again.
        GameObject boat = easy.me.car;
        Assert.False(boat.activeSelf);
        d.Do("wait 5");
        Assert.InRange(Count("Duck(Clone)"), 2, 5);
        // 5 + 54 = 59 s is one second short of the 60 s end, so the level must still be running.
        d.Do("wait 54");
        Assert.False(easy.me.isfinish);
        d.Do("wait 1");
        Assert.True(easy.me.isfinish && boat.activeSelf);
        Assert.False(easy.me.youwin);
    }

    [Fact]
    public void Waves_spawn_ten_waves_then_win_and_the_ball_button_plays_the_throw()
    {
        Driver d = Game.Start("Waves");
        d.Do("hold ball");
        Assert.True(GameObject.Find("Thrower").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Base Layer.throw"));
        d.Do("wait 10");
        Assert.True(Object.FindObjectOfType<MecaMagnitude>().meca.GetFloat("magnitude") > 1);
        // The xor asks for at least one animator with exactly one of atk and howl set, not both.
        Assert.Contains(Object.FindObjectsOfType<Animator>(), a => a.GetBool("atk") ^ a.GetBool("howl"));
        d.Do("wait 60");
        Assert.True(easy.me.youwin && easy.me.isfinish);
        // At 70 s in total (10 + 60), between 10 and 30 wolf copies must be in the scene.
        Assert.InRange(Count("Wolf(Clone)"), 10, 30);
    }

    [Fact]
    public void Grow_each_click_grows_the_hero_and_its_effect_up_to_level_50()
    {
        Driver d = Game.Start("Grow");
        d.Do("click bt_grow");
        d.Do("click bt_grow");
        d.Do("wait 0.5");
        Growup g = Object.FindObjectOfType<Growup>();
        // Two clicks give level 3, so the level starts at 1 and each click adds one; the scale of
        // 3 matches the level.
        Assert.Equal(3, g.lvl);
        Assert.Equal("Level 3", GameObject.Find("txt_level").GetComponent<Text>().text);
        Assert.Equal(Vector3.one * 3, easy.me.scriptplayer.transform.localScale);
        Assert.Equal(new Vector3(0, 4, -8), g.vv.localPosition);
        Assert.Equal(new[] { 3f, 4f }, Object.FindObjectsOfType<ParticleSystem>().Select(p => p.startSize).OrderBy(s => s));

        // Set straight to 50: one more click must leave it at 50.
        g.lvl = 50;
        d.Do("click bt_grow");
        Assert.Equal(50, g.lvl);
    }

    [Fact]
    public void Match_taps_change_the_copies_until_all_alike_win()
    {
        // Seeds the shared UnityEngine.Random generator so the run repeats.
        Random.InitState(9);
        Driver d = Game.Start("Match");
        d.Do("wait 1.5");
        // Sorted by x so that index 0, 1 and 2 line up with the taps at x 390, 640 and 890.
        fast_hit[] dudes = Object.FindObjectsOfType<fast_hit>().OrderBy(f => f.transform.position.x).ToArray();
        string[] taps = { "tap 390 360", "tap 640 360", "tap 890 360" };
        for (int i = 0; i < 300 && !easy.me.isfinish; i++)
        {
            // Picks the first copy whose (a, z) pair is the least common. For pairs (1,2), (1,2),
            // (0,3) the counts are 2, 2, 1, so index 2 is tapped; the loop stops at the finish or
            // after 300 taps.
            int odd = System.Array.FindIndex(dudes, f => dudes.Count(o => o.a == f.a && o.z == f.z) == dudes.Min(m => dudes.Count(o => o.a == m.a && o.z == m.z)));
            d.Do(taps[odd]);
        }
        Assert.True(easy.me.youwin);
        Assert.Single(dudes.Select(f => (f.a, f.z)).Distinct());
        // The scale follows z: z = 2 gives 2 × 0.5 + 1 = 2 on each axis.
        Assert.Equal(new Vector3(1, 1, 1) * (dudes[0].z * 0.5f + 1), dudes[2].transform.localScale);
    }

    [Fact]
    public void Fast_hit_wins_only_when_material_and_size_are_all_alike_and_doubles_the_score()
    {
        Driver d = Game.Start("Match");
        d.Do("wait 1.5");
        fast_hit[] dudes = Object.FindObjectsOfType<fast_hit>();
        foreach (fast_hit f in dudes) { f.a = 1; f.z = 2; f.b = f.c = 0; }
        // One copy differs in z only, so check_all must not win but still adds 30 to the score.
        dudes[0].z = 3;
        easy.me.score = 0;
        dudes[1].check_all();
        Assert.False(easy.me.youwin);
        Assert.Equal(30, easy.me.score);

        dudes[0].z = 2;
        dudes[1].check_all();
        Assert.True(easy.me.youwin && easy.me.isfinish);
        // Once all copies match, 30 + 40 = 70 is doubled to 140.
        Assert.Equal((30 + 40) * 2, easy.me.score);
    }

    [Fact]
    public void Jump_leaves_the_lion_behind_and_a_sign_knocks_the_passenger_off()
    {
        Driver d = Game.Start("Jump");
        GameObject lion = GameObject.Find("Lion"), passenger = GameObject.Find("Passenger");
        d.Do("axis Vertical 1");
        d.Do("hold jump");
        Assert.True(Object.FindObjectOfType<superjump>().injump);
        Assert.True(passenger.GetComponent<Animator>().GetBool("ready"));
        d.Do("release jump");
        d.Do("wait 1.5");
        // The implicit bool of a Unity Object is false once the object is destroyed: the original
        // Lion is gone and one copy remains.
        Assert.False(lion);
        Assert.Equal(1, Count("Lion(Clone)"));
        Assert.False(easy.me.isfinish);

        d.Do("hold jump");
        d.Do("wait 1");
        Assert.True(passenger.GetComponent<bodyhelp>().active);
        Assert.Null(passenger.transform.parent);
        Assert.False(passenger.GetComponent<Rigidbody>().isKinematic);
        Assert.True(easy.me.isfinish);
        d.Do("wait 2");
        // The freed, non-kinematic passenger ends between 0 and 0.5 in height after 2 s.
        Assert.InRange(passenger.transform.position.y, 0, 0.5f);
    }
}
