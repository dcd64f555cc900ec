// The Dino scene — eggs hatch, twins merge, the level-4 dino fights the boss.
using System.Linq;
using UnityEngine;
using Xunit;

public class DinoTests
{
    static string At(string name) => Game.At(GameObject.Find(name).transform.position);
    static unit[] Dinos(int iam, int lvl) => Object.FindObjectsOfType<unit>().Where(u => u.iam == iam && u.lvl == lvl).ToArray();

    [Fact]
    public void Tapped_eggs_hatch_and_a_dino_dropped_on_its_twin_becomes_the_next_level_with_its_label()
    {
        Driver d = Game.Start("Dino");
        d.Do("tap " + At("egg0"));
        d.Do("tap " + At("egg1"));
        Assert.Equal(2, Dinos(0, 1).Length);
        Assert.Equal(7, evo.me.count_oeuf);
        d.Do("wait 1.1");                                  // the egg is gone, the dino is still
        d.Do("swipe " + Game.At(Dinos(0, 1)[0].transform.position) + " " + Game.At(Dinos(0, 1)[1].transform.position));
        unit two = Dinos(0, 2).Single();
        Assert.Empty(Dinos(0, 1));
        Vector3 born = two.transform.position;
        d.Do("wait 1");
        Assert.Equal(born, two.transform.position);         // it grows in where it was made
        Assert.Contains("[Canvas_unit(Clone)/txt_star] 4", Game.Log);
        Assert.Contains("[Canvas_unit(Clone)/txt_life] 20", Game.Log);
        Assert.Equal(two.gameObject, two.myui.GetComponent<WorldPositionUI>().worldObject);
    }

    [Fact]
    public void A_dropped_dino_merges_only_with_one_of_the_same_kind_and_level()
    {
        Driver d = Game.Start("Dino");
        d.Do("tap " + At("egg0"));
        d.Do("tap " + At("egg8"));                         // the one egg of kind 1
        d.Do("wait 1.1");
        d.Do("swipe " + Game.At(Dinos(0, 1)[0].transform.position) + " " + Game.At(Dinos(1, 1)[0].transform.position));
        Assert.Single(Dinos(0, 1));
        Assert.Single(Dinos(1, 1));

        string egg1 = At("egg1"), egg2 = At("egg2");
        d.Do("tap " + egg1);
        d.Do("wait 1.1");
        d.Do("swipe " + egg1 + " 640 360");          // the new one, dropped in the pen
        Assert.Single(Dinos(0, 2));
        Assert.Empty(Dinos(0, 1));

        d.Do("tap " + egg2);
        d.Do("wait 1.1");
        d.Do("swipe " + egg2 + " 640 360");          // a level 1 beside the level 2: no twin
        Assert.Single(Dinos(0, 1));
        Assert.Single(Dinos(0, 2));
        Assert.Single(Dinos(1, 1));
    }

    [Fact]
    public void The_level_4_dino_fights_the_boss_only_when_dropped_by_it_and_the_boss_death_ends_the_level()
    {
        Driver d = Game.Start("Dino");
        for (int i = 0; i < 8; i++) d.Do("tap " + At("egg" + i));
        d.Do("wait 3");                                    // they walk into the pen
        for (int i = 0; i < 7; i++) { d.Do("swipe 640 360 700 360"); d.Do("wait 1.6"); }
        unit big = Dinos(0, 4).Single();
        d.Do("wait 3");                                    // it goes to its place, dino_pos0
        Assert.Equal(evo.me.dino_pos[0].transform.position, big.transform.position);
        Assert.Equal(new[] { 6, 2, 4 }, new[] { big.atk, big.vie, big.def });   // cost_buy, biglife, bigdef

        gBoss boss = evo.me.bigboss;
        d.Do("swipe " + At("dino_pos0") + " " + Game.At(new Vector3(0, -4, 0)));     // 8.9 from the boss
        d.Do("wait 1.5");
        Assert.Equal(10, boss.vie);

        d.Do("swipe " + At("dino_pos0") + " " + At("boss"));
        d.Do("wait 1");
        Assert.Equal(10 - 1 - (6 - 2), boss.vie);          // 1, then atk - boss def
        Assert.Equal(2 - 1, big.vie);                      // 1, and boss atk 3 - def 4 counts as 0
        Assert.False(easy.me.isfinish);

        d.Do("swipe " + At("dino_pos0") + " " + At("boss"));
        d.Do("wait 1");
        Assert.Equal(0, boss.vie);
        Assert.True(big == null);
        Assert.True(easy.me.isfinish && easy.me.youwin);
    }
}
