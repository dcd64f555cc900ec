using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests
{
    static info Bot() => Object.FindObjectsOfType<info>().First(i => i.bot);

    [Fact]
    public void A_bot_walks_to_the_hero_and_sword_and_missile_hits_kill_it_for_score()
    {
        Driver d = Game.Start("Level1");
        d.Do("wait 4");
        info bot = Bot(), hero = easy.me.scriptplayer;
        Assert.True(Vector3.Distance(bot.transform.position, hero.transform.position) < 2);
        d.Do("click atk");
        d.Do("wait 1");
        Assert.Equal(12 - hero.pow_atk, bot.life);
        Assert.Contains(Object.FindObjectsOfType<txtdmg>(), t => t.text.text.Trim() == "4");
        d.Do("click shoot");
        d.Do("wait 1");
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
        Assert.Equal(45, hero.Energie);
        Assert.True(fill.fillAmount < 0.25f);
        d.Do("wait 8");
        Assert.Equal(1, fill.fillAmount);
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
        Assert.Equal(12 - hero.pow_atk, bot.life);
        Assert.Equal(400, hero.life);
        hero.life = bot.pow_atk;
        hero.takedmg(bot);
        d.Do("wait 0.1");
        Assert.True(hero.dead && easy.me.isfinish && !easy.me.youwin);   // its "dead" Use finishes
    }

    [Fact]
    public void The_turret_hits_the_hero_by_takedmg_direct_and_a_tap_kills_it()
    {
        Driver d = Game.Start("Level1");
        Basic_anim hero = easy.me.player.GetComponent<Basic_anim>();
        d.Do("wait 1");
        hero.transform.position = new Vector3(6, 0, -4);
        d.Do("wait 2");
        Assert.True(hero.stat.life < 20);
        Vector3 p = Camera.main.WorldToScreenPoint(new Vector3(8, 0, -4));
        d.Do("tap " + (int)p.x + " " + (int)p.y);
        Assert.True(Object.FindObjectOfType<tourelle>().dead);
    }

    [Fact]
    public void The_duel_shot_ends_only_on_the_heros_last_life_and_Food_runs_on_Basic_anim()
    {
        Game.Start("Level1");
        easy e = easy.me;
        e.bot_cow = Bot().gameObject;
        e.bouton_shoot = new GameObject();
        e.bouton_shoot.AddComponent<ETCButton>();
        e.shoot_ready = true;
        e.after_shoot();
        Assert.False(e.isfinish);
        e.shoot_ready = true;
        e.scriptplayer.life = 1;
        e.after_shoot();
        Assert.True(e.isfinish);
        e.menu_player = new GameObject();
        e.scriptplayer.basic.CancelInvoke("Food");
        e.regame();
        Assert.True(e.scriptplayer.basic.IsInvoking("Food"));
    }

    [Fact]
    public void Calcul_gives_life_damage_and_the_bots_stats_from_hero_weapon_and_level()
    {
        Game.Start("Level1");
        GameManager g = GameManager.me;
        g.perso[0].def = 2; g.perso[0].level = 1; g.perso[0].atk = 3; g.ilvl = 1;
        Assert.Equal(100 + 300 + 200 + 1000, g.Calcul(cc.Player_life));
        Assert.Equal(1600, g.life);
        Assert.Equal(1 + 2 + 4, g.Calcul(cc.Player_dmg));
        g.factor_degat_multiple = 3;
        Assert.Equal(7 + 3, g.Calcul(cc.Player_dmg));
        Assert.Equal(1, g.factor_degat_multiple);   // a skill's multiple counts once
        g.inweapon = 1;
        Assert.InRange(g.Calcul(cc.Player_dmg), 28 - 2, 28 + 1);
        Assert.InRange(g.Calcul(cc.Bot_atk), 75, 149);
        g.inlevel = 12;
        Assert.Equal(13 * 2 * 10, g.Calcul(cc.Boss_atk));
    }
}
