/*
 * Exercises combat in the Level1 and Duel scenes: damage to info.life through takedmg and the
 * attack buttons, the skill button's energy and refill, the turret, the mortar, the duel's loot
 * and the GameManager.Calcul formulas. Each test starts its scene fresh. Some tests set fields of
 * easy.me or GameManager.me directly to reach an edge case in a few steps.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests
{
    /// <summary>
    /// First throws if no info has bot set.
    /// </summary>
    static info Bot() => Object.FindObjectsOfType<info>().First(i => i.bot);

    // The hero, put beside the turret once its switch has enabled it.
    static Basic_anim BesideTheTurret(Driver d)
    {
        Basic_anim hero = easy.me.player.GetComponent<Basic_anim>();
        d.Do("wait 1");
        // Two units from (8, 0, -4), where a later tap hits the turret.
        hero.transform.position = new Vector3(6, 0, -4);
        return hero;
    }

    [Fact]
    public void A_bot_walks_to_the_hero_and_sword_and_missile_hits_kill_it_for_score()
    {
        Driver d = Game.Start("Level1");
        d.Do("wait 4");
        info bot = Bot(), hero = easy.me.scriptplayer;
        // After 4 s the bot has walked to within 2 units of the hero.
        Assert.True(Vector3.Distance(bot.transform.position, hero.transform.position) < 2);
        d.Do("click atk");
        Assert.Equal(12 - hero.pow_atk, bot.life);           // the first entry into atk already swings
        Assert.True(hero.transform.Find("slash").gameObject.activeSelf);   // Mecactive finds it while inactive
        d.Do("wait 1");
        Assert.Equal(12 - hero.pow_atk, bot.life);
        Assert.Contains(Object.FindObjectsOfType<txtdmg>(), t => t.text.text.Trim() == "4");
        d.Do("click shoot");
        d.Do("wait 1");
        // The missile takes a second pow_atk off the bot.
        Assert.Equal(12 - 2 * hero.pow_atk, bot.life);
        int score = easy.me.score;
        d.Do("click atk");
        d.Do("wait 0.5");
        Assert.True(bot.dead);
        Assert.True(easy.me.score >= score + 150 + 88);   // the hit, then the kill
    }

    [Fact]
    public void A_skill_button_spends_energy_and_refills_and_bots_hit_back()
    {
        Driver d = Game.Start("Level1");
        info hero = easy.me.scriptplayer;
        Image fill = GameObject.Find("atk").GetComponent<Image>();
        d.Do("click atk");
        // One press leaves 45 energy and drops the button's fill below a quarter.
        Assert.Equal(45, hero.Energie);
        Assert.True(fill.fillAmount < 0.25f);
        d.Do("click atk");                          // still filling: the press does nothing
        Assert.Equal(45, hero.Energie);
        d.Do("wait 8");
        // 8 s later the fill is full and the button works again.
        Assert.Equal(1, fill.fillAmount);
        Assert.True(GameObject.Find("atk").GetComponent<Button>().interactable);
        Assert.True(hero.life < 400 && hero.Energie > 45);   // the bot's sword: life down, energy up
    }

    [Fact]
    public void Hits_respect_invulnerability_and_self_and_death_of_the_hero_ends_the_level()
    {
        Driver d = Game.Start("Level1");
        info bot = Bot(), hero = easy.me.scriptplayer;
        bot.takedmg(hero);
        bot.takedmg(hero);                      // within 0.1 s: invu
        hero.takedmg(hero);                     // never itself
        // Only the first hit counted: the bot lost one pow_atk and the hero still has 400.
        Assert.Equal(12 - hero.pow_atk, bot.life);
        Assert.Equal(400, hero.life);
        // Exactly the bot's attack, so its one hit uses up all of the hero's life.
        hero.life = bot.pow_atk;
        hero.takedmg(bot);
        d.Do("wait 0.1");
        Assert.True(hero.dead && easy.me.isfinish && !easy.me.youwin);   // its "dead" Use finishes
    }

    [Fact]
    public void The_turret_hits_the_hero_by_takedmg_direct_and_a_tap_kills_it()
    {
        Driver d = Game.Start("Level1");
        Basic_anim hero = BesideTheTurret(d);
        d.Do("wait 2");
        // Two seconds beside the turret take the hero's life under 20.
        Assert.True(hero.stat.life < 20);
        d.Do("tap " + Game.At(new Vector3(8, 0, -4)));
        Assert.True(Object.FindObjectOfType<tourelle>().dead);
    }

    [Fact]
    public void A_hero_killed_by_the_turret_ends_the_level()
    {
        Driver d = Game.Start("Level1");
        Basic_anim hero = BesideTheTurret(d);
        // With life 2, 4 s of turret fire must kill the hero.
        hero.stat.life = 2;
        d.Do("wait 4");
        Assert.True(hero.dead && easy.me.isfinish && !easy.me.youwin);   // end_if_player
    }

    [Fact]
    public void The_heros_shot_wins_the_duel_and_its_loot_card_shows_in_the_bag()
    {
        Driver d = Game.Start("Duel");
        d.Do("click Shoot");
        // A winning shot gives 1500 to 2999 points, and the hero keeps 5 lives.
        Assert.InRange(easy.me.score, 1500, 2999);
        Assert.Equal(5, easy.me.scriptplayer.life);
        // Single throws unless the bag holds exactly one item.
        int loot = GameManager.me.item_bag.Single();
        d.Do("wait 3");                             // the cowboy's shot comes too late
        Assert.Null(GameObject.Find("Cowboy"));
        Assert.False(GameObject.Find("easy").GetComponent<easy>().cam_player.activeSelf);
        Assert.True(GameManager.me.money > 0 && !easy.me.isfinish);
        d.Do("click Bag");
        // The bag's hand zone shows just one card, with the looted id.
        Assert.Equal(new[] { loot }, invo.me.zone_hand.GetComponentsInChildren<Item>().Select(i => i.loot.id));
        Assert.Contains(Game.Log, l => l.StartsWith("[inventaire/txt_info] Loot "));
        d.Do("click Back");
        Assert.False(invo.me.inventaire.activeSelf);
        // Leaving the bag starts the hero's Food invoke.
        Assert.True(easy.me.scriptplayer.basic.IsInvoking("Food"));
    }

    [Fact]
    public void The_cowboys_shot_takes_a_life_and_the_money_and_ends_only_on_the_last_life()
    {
        Driver d = Game.Start("Duel");
        float life = easy.me.scriptplayer.life;
        d.Do("wait 3");
        // The cowboy's shot takes one life and all the money but does not end the duel.
        Assert.Equal(life - 1, easy.me.scriptplayer.life);
        Assert.Equal(0, GameManager.me.money);
        Assert.False(easy.me.isfinish);
        d.Do("click Shoot");                        // too late: no score, no loot
        Assert.Equal(0, easy.me.score);
        Assert.Empty(GameManager.me.item_bag);

        // A fresh Start reloads the duel; with one life left, the cowboy's shot ends it.
        d = Game.Start("Duel");
        easy.me.scriptplayer.life = 1;
        d.Do("wait 3");
        Assert.True(easy.me.isfinish);
    }

    [Fact]
    public void A_grenade_from_the_mortar_takes_a_life_shown_on_UIlife_and_the_last_one_ends_the_level()
    {
        Driver d = Game.Start("Level1");
        d.Do("axis Vertical 1");                   // the hero walks into the mortar's zone
        d.Do("wait 1.2");
        d.Do("axis Vertical 0");
        d.Do("wait 4");
        // The grenade leaves 2 lives, shown the same on the UIlife counter and logged as
        // "[HUD/life] 2".
        Assert.Equal(2, easy.me.life);
        Assert.Equal(2, easy.me.UIlife.count);
        Assert.Contains("[HUD/life] 2", Game.Log);
        Assert.False(easy.me.isfinish);
        easy.me.life = 1;
        d.Do("axis Vertical -1");                  // out of the zone and back in, once the mortar is ready again
        d.Do("wait 0.5");
        d.Do("axis Vertical 1");
        d.Do("wait 0.5");
        d.Do("axis Vertical 0");
        d.Do("wait 4");
        Assert.True(easy.me.isfinish);
    }

    [Fact]
    public void Calcul_gives_life_damage_and_the_bots_stats_from_hero_weapon_and_level()
    {
        Game.Start("Level1");
        GameManager g = GameManager.me;
        g.perso[0].def = 2; g.perso[0].level = 1; g.perso[0].atk = 3; g.ilvl = 1;
        // With def 2, level 1, atk 3 and ilvl 1, the life comes to 1600, and Calcul also stores it
        // in g.life.
        Assert.Equal(100 + 300 + 200 + 1000, g.Calcul(cc.Player_life));
        Assert.Equal(1600, g.life);
        // Base damage is 1 + 2 + 4 = 7; a multiple of 3 adds 3, for 10.
        Assert.Equal(1 + 2 + 4, g.Calcul(cc.Player_dmg));
        g.factor_degat_multiple = 3;
        Assert.Equal(7 + 3, g.Calcul(cc.Player_dmg));
        Assert.Equal(1, g.factor_degat_multiple);   // a skill's multiple counts once
        g.inweapon = 1;
        // Weapon 1 gives about 28, anywhere from 26 to 29.
        Assert.InRange(g.Calcul(cc.Player_dmg), 28 - 2, 28 + 1);
        Assert.InRange(g.Calcul(cc.Bot_atk), 75, 149);
        g.inlevel = 12;
        // At inlevel 12 the boss attack is 13 × 2 × 10 = 260.
        Assert.Equal(13 * 2 * 10, g.Calcul(cc.Boss_atk));
    }
}
