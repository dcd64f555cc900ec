/*
 * Drives the car, hero and weapon shop pages. Droite and Gauche move between pages, Buy spends
 * money at a price tied to the page, the Boost buttons raise a stat up to 10, and the billing
 * buttons go through GameBillingManagerExample, whose static TestPurchasesSucceed flag decides
 * whether a purchase succeeds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    [Fact]
    public void Droite_then_Buy_buys_the_next_car_at_its_page_price()
    {
        Driver d = Game.Start("Menu");
        int money = GameManager.me.money;
        d.Do("click Droite");
        d.Do("click Buy");
        Assert.Equal(1, Menu.me.page);
        Assert.True(GameManager.me.car[1].igot);
        // The price is Cost times the page number, here 1.
        Assert.Equal(money - Menu.me.Cost * 1, GameManager.me.money);
        Assert.Equal(GameManager.me.car[1].speed, GameObject.Find("slider_speed").GetComponent<Slider>().value);
        // The labels show the bought car's speed as 2 and its nitro as 1.
        Assert.Equal(new[] { "2", "1" }, new[] { "txt_speed", "txt_nitro" }.Select(n => GameObject.Find(n).GetComponent<Text>().text));   // speed, nitro
    }

    [Fact]
    public void Heroes_page_wraps_slides_the_map_and_leaving_on_an_unowned_hero_drops_it()
    {
        Driver d = Game.Start("Shop");
        // Gauche from page 0 wraps to the last hero, index 2, and after 0.5 s the map has slid to
        // x = 12.
        d.Do("click Gauche");
        d.Do("wait 0.5");
        Assert.Equal(2, GameManager.me.inperso);
        Assert.Equal("hero2_preview(Clone)", Object.FindObjectOfType<HotEnable>().name);
        Assert.Equal(12f, GameObject.Find("Map").transform.position.x, 2);
        Assert.Equal("Mage", GameObject.Find("txt_name").GetComponent<Text>().text);
        Assert.Equal("2000", GameObject.Find("txt_cost").GetComponent<Text>().text);
        d.Do("click Droite");
        Assert.Equal(0, Menu.me.page);
        d.Do("wait 0.5");
        d.Do("click Gauche");
        // Leaving through Menu while an unowned hero is selected puts inperso back to 0.
        d.Do("click Menu");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal(0, GameManager.me.inperso);
    }

    [Fact]
    public void Boost_stops_at_10_and_a_buy_without_the_money_fails()
    {
        Driver d = Game.Start("Menu");
        GameManager.me.money = 46000;
        for (int i = 0; i < 10; i++) d.Do("click Boost_atk");
        d.Do("wait 0.5");
        Assert.Equal(10, GameManager.me.car[0].atk);
        // After ten clicks attack stands at 10, 45000 has been spent and the cannot-buy sound has
        // played once, so one click was refused.
        Assert.Equal(1000, GameManager.me.money);
        Assert.Equal(1, Menu.me.son_cant_buy.playCount);
        Assert.Equal(10f, GameObject.Find("slider_atk").GetComponent<Slider>().value);
        d.Do("click Gauche");
        // With only 1000 left, buying car 2 fails, plays the sound a second time and leaves the
        // money unchanged.
        d.Do("click Buy");
        Assert.False(GameManager.me.car[2].igot);
        Assert.Equal(1000, GameManager.me.money);
        Assert.Equal(2, Menu.me.son_cant_buy.playCount);
    }

    [Fact]
    public void BuyInapp_and_Buy_all_reach_billing_and_unlock_nothing()
    {
        Driver d = Game.Start("Weapons");
        int money = GameManager.me.money;
        string log = Game.Printed(d, "click Droite", "click BuyInapp", "click Buy_all");
        Assert.Contains("Billing: purchase weapon.1", log);
        Assert.Contains("Billing: purchase new.all", log);
        Assert.Contains("Product Purchase Failed", log);
        Assert.False(GameManager.me.weapon[1].igot);
        Assert.Equal(money, GameManager.me.money);
        Assert.Equal("Bow", GameObject.Find("txt_name").GetComponent<Text>().text);
    }

    [Fact]
    public void A_paid_purchase_unlocks_the_item_of_its_sku_and_new_all_unlocks_everything()
    {
        Driver d = Game.Start("Weapons");
        // The flag is static, so finally resets it and later tests again see failing purchases.
        // Tests run one at a time across the whole assembly.
        GameBillingManagerExample.TestPurchasesSucceed = true;
        try
        {
            d.Do("click Droite");
            d.Do("click BuyInapp");
            Assert.True(GameManager.me.weapon[1].igot);
            Assert.False(GameManager.me.weapon[2].igot);
            d.Do("click Buy_all");
            Assert.True(GameManager.me.weapon[2].igot && GameManager.me.car[2].igot && GameManager.me.perso[2].igot);
            // The purchase of new.all also sets money to 999999.
            Assert.Equal(999999, GameManager.me.money);
        }
        finally { GameBillingManagerExample.TestPurchasesSucceed = false; }
    }
}
