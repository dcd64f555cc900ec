/*
 * Plays the Shooter scene. Bots arrive in waves taken from Level.lvl, which Level_Generateur
 * fills. A tap at a bot's screen position hits it, and the final boss wave ends the level either
 * when the boss dies or when it drifts away to the left. Seeding Unity's random generator keeps
 * the first test's waves repeatable.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShooterTests
{
    static bot[] Bots() => Object.FindObjectsOfType<bot>();

    static void TapEach(Driver d)
    {
        // Dead bots are skipped, so each live bot gets one tap, placed with Game.At from its world
        // position.
        foreach (bot b in Bots().Where(b => !b.isdead)) d.Do("tap " + Game.At(b.transform.position));
    }

    [Fact]
    public void Tapped_weapon_kills_the_wave_for_loot_and_score_and_the_boss_ends_the_level()
    {
        Driver d = Game.Start("Shooter");
        Random.InitState(1);
        d.Do("wait 2");
        bot[] wave = Bots();
        Assert.Equal(2, wave.Length);               // the first wave: its count 1, two bots
        float x = wave[0].transform.position.x;
        d.Do("wait 3");
        Assert.True(wave[0].transform.position.x < x - 2);   // they fly in from the right
        TapEach(d);
        d.Do("wait 1");
        Assert.Empty(Bots());
        Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name.StartsWith("loot")));
        // Two kills give 20, 10 each, and the score label's log line shows the same value.
        Assert.Equal(20, easy.me.score);
        Assert.Contains("[Canvas/txt_score] 20", Game.Log);
        d.Do("wait 1");
        Assert.Equal(3, Bots().Length);             // the next wave flies into the weapon left where the finger was
        d.Do("wait 2.5");
        bot boss = Assert.Single(Bots());
        Assert.True(boss.boss);
        d.Do("wait 1");
        // The boss has life 2, so it takes two taps half a second apart.
        d.Do("tap " + Game.At(boss.transform.position));   // its life is 2: two taps
        d.Do("wait 0.5");
        d.Do("tap " + Game.At(boss.transform.position));
        d.Do("wait 1");
        Assert.True(boss == null);
        Assert.True(easy.me.score >= 60);
        Assert.True(easy.me.isfinish);
        Assert.NotNull(Object.FindObjectOfType<Ending>());
    }

    [Fact]
    public void Generated_waves_grow_from_the_first_come_only_when_the_last_is_gone_and_the_boss_flies_off_to_end()
    {
        Driver d = Game.Start("Shooter");
        Level level = Object.FindObjectOfType<Level>();
        Level_Generateur gen = Object.FindObjectOfType<Level_Generateur>();
        Assert.Equal(3, level.lvl.Count);
        for (int i = 0; i < 2; i++)
        {
            Assert.False(level.lvl[i].boss);
            // The first two waves use gen.obj[0] with counts 1 and 2; the boss wave uses
            // Obj_boss[0] with life 2, and the wave times rise in order.
            Assert.Same(gen.obj[0], level.lvl[i].obj);
            Assert.Equal(i + 1, level.lvl[i].count);
        }
        Assert.True(level.lvl[2].boss);
        Assert.Same(gen.Obj_boss[0], level.lvl[2].obj);
        Assert.Equal(2, level.lvl[2].life);
        Assert.True(level.lvl[0].time < level.lvl[1].time && level.lvl[1].time < level.lvl[2].time);

        d.Do("wait 2");
        Assert.Equal(1, level.count);
        // A wave spawns count + 1 bots, so count 1 gives two.
        Assert.Equal(level.lvl[0].count + 1, Bots().Length);   // wave 0 comes first
        d.Do("wait 3");
        Assert.Equal(1, level.count);
        // Removing every bot by hand empties the wave; the next one arrives within 1.1 s, and
        // level.count rises only then.
        foreach (bot b in Bots()) Object.Destroy(b.gameObject);
        d.Do("wait 1.1");
        Assert.Equal(2, level.count);
        Assert.Equal(level.lvl[1].count + 1, Bots().Length);
        foreach (bot b in Bots()) Object.Destroy(b.gameObject);
        d.Do("wait 1.1");
        Assert.Equal(3, level.count);
        bot boss = Assert.Single(Bots());
        // The boss's life is the wave life plus inlevel, for example 2 + 0 = 2 on the first level.
        Assert.Equal(level.lvl[2].life + GameManager.me.inlevel, boss.life);
        d.Do("wait 20");
        Assert.True(boss.transform.position.x < -50);          // it keeps drifting left
        d.Do("wait 15");
        Assert.True(boss == null);                             // past -150: gone, and the level ends
        Assert.True(easy.me.isfinish);
        Assert.Equal(3, level.count);
    }
}
