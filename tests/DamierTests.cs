// The Damier scene — taps move the selected unit, neighbours fight, the match ends when a side is gone.
using System.Linq;
using UnityEngine;
using Xunit;

public class DamierTests
{
    static damier Dam => Object.FindObjectOfType<damier>();
    // Tile (i, a) as the user taps it: the camera shows the board's tops from above.
    static string Tile(int iam) => "tap " + Game.At(Dam.allbock[iam].transform.position + Vector3.up * 0.5f);

    [Fact]
    public void A_tapped_empty_tile_takes_the_selected_unit_there_and_frees_its_old_tile()
    {
        Driver d = Game.Start("Damier");
        rpg hero = Dam.select_unit;
        Block from = hero.pos;
        d.Do(Tile(35));
        d.Do("wait 0.5");
        Assert.Same(Dam.allbock[35], hero.pos);
        Assert.Same(hero, Dam.allbock[35].unit);
        Assert.Equal(0, Dam.allbock[35].team);
        Assert.Equal(-1, from.team);
        Assert.Null(from.unit);
        Assert.True(hero.transform.position == new Vector3(3, -0.5f, 5));
    }

    [Fact]
    public void A_unit_moved_next_to_an_enemy_shoots_it_for_atk_minus_def_plus_1_or_2()
    {
        Driver d = Game.Start("Damier");
        rpg hero = Dam.select_unit, bot = Dam.team[1].inplay.First(b => b.pos.block_hit.Any(n => n.team == -1));
        int[] life = Dam.team[1].inplay.Select(r => r.life).ToArray();
        d.Do(Tile(bot.pos.iam));                           // a tap on the enemy: to a free tile next to it
        d.Do("wait 0.8");                                  // there (at most 12.8 tiles at 15 a second), it shoots
        Assert.Contains(bot.pos, hero.pos.block_hit);
        bot = hero.target;                                 // one of the enemies next to it
        Assert.Contains(bot.pos, hero.pos.block_hit);
        int dmg = life[Dam.team[1].inplay.IndexOf(bot)] - bot.life;
        Assert.InRange(dmg, Mathf.Abs(hero.atk - bot.def) + 1, Mathf.Abs(hero.atk - bot.def) + 2);
        Assert.Equal(dmg, hero.total_dmg_make);
        Assert.Contains(Object.FindObjectsOfType<TextMesh>(), t => t.text == dmg.ToString());
        Assert.True(hero.meca.GetBool("shoot"));            // shoot (the mijump shot), not oneshoot
    }

    [Fact]
    public void Block_neighbours_are_the_sides_and_corners_on_the_board_without_wrapping_rows()
    {
        Game.Start("Damier");
        int[] Around(int iam) => Dam.allbock[iam].block_hit.Select(b => b.iam).OrderBy(n => n).ToArray();
        Assert.Equal(new[] { 1, 10, 11 }, Around(0));
        Assert.Equal(new[] { 8, 18, 19 }, Around(9));
        Assert.Equal(new[] { 0, 1, 2, 10, 12, 20, 21, 22 }, Around(11));
        Assert.Equal(new[] { 80, 81, 91 }, Around(90));
    }

    [Fact]
    public void The_match_ends_when_one_side_is_gone_and_the_dead_leave_their_tiles()
    {
        Driver d = Game.Start("Damier");
        for (int s = 0; s < 600 && !easy.me.isfinish; s += 5) d.Do("wait 5");
        damier dam = Dam;
        Assert.True(easy.me.isfinish);
        Assert.True(dam.team[0].inplay.Count == 0 || dam.team[1].inplay.Count == 0);
        Assert.Equal(dam.team[1].inplay.Count == 0, easy.me.youwin);
        for (int t = 0; t < 2; t++)
            Assert.Equal(dam.team[t].inplay.Count, dam.onlyblock.Count(b => b.team == t));
        foreach (rpg r in dam.team[0].inplay) Assert.Equal(1, GameManager.me.perso[r.iam].level);
        Assert.False(dam.IsInvoking("ia"));
    }
}
