/*
 * Checks the Use components of Level1: the Chest charging money for one atk bonus, the Shrine
 * trading gems for a level, and hits on a bot raising easy.me.combo. ToChest walks the hero left
 * for 0.7 s so the Chest trigger fires.
 */
using UnityEngine;
using Xunit;

public class UseTests
{
    static void ToChest(Driver d)
    {
        d.Do("axis Horizontal -1");   // the hero walks left into the Chest
        d.Do("wait 0.7");
        d.Do("axis Horizontal 0");
    }

    [Fact]
    public void The_chest_charges_money_and_gives_its_atk_bonus_once()
    {
        Driver d = Game.Start("Level1");
        int money = GameManager.me.money;
        ToChest(d);
        // The charge falls between 250 and 499, and atk goes from 1 to 2.
        Assert.InRange(money - GameManager.me.money, 250, 499);
        Assert.Equal(2, GameManager.me.perso[0].atk);
        Assert.Equal("Power up", easy.me.info);
        // Firing the trigger again by hand with the hero's collider shows the bonus is not given
        // twice.
        GameObject.Find("Chest").GetComponent<Use>().OnTriggerEnter(easy.me.player.GetComponent<Collider>());
        Assert.Equal(2, GameManager.me.perso[0].atk);   // used up
    }

    [Fact]
    public void Short_of_money_or_gems_nothing_is_charged_or_given()
    {
        Driver d = Game.Start("Level1");
        // 200 is below the 250 minimum charge, so the Chest must refuse.
        GameManager.me.money = 200;
        ToChest(d);
        Assert.Equal(200, GameManager.me.money);
        Assert.Equal(1, GameManager.me.perso[0].atk);
        Assert.Equal("No Money", easy.me.info);
        Use shrine = GameObject.Find("Shrine").GetComponent<Use>();
        // 499 gems is one short; 500 buys one level and leaves 0.
        GameManager.me.gemme = 499;
        shrine.after_hit();
        Assert.Equal(0, GameManager.me.perso[0].level);
        GameManager.me.gemme = 500;
        shrine.after_hit();
        Assert.Equal(1, GameManager.me.perso[0].level);
        Assert.Equal(0, GameManager.me.gemme);
    }

    [Fact]
    public void Each_hit_on_a_bot_runs_its_Use_one_more_combo_and_the_hit_event()
    {
        Driver d = Game.Start("Level1");
        d.Do("wait 4");
        // Each landed attack adds one to combo and logs the HUD text.
        d.Do("click atk");
        d.Do("wait 1");
        Assert.Equal(1, easy.me.combo);
        Assert.Contains("[HUD/combo] 1", Game.Log);
        Assert.Contains("[HUD/info] Hit!", Game.Log);   // the EventManager's "hit" entry
        d.Do("click shoot");
        d.Do("wait 1");
        Assert.Equal(2, easy.me.combo);
    }
}
