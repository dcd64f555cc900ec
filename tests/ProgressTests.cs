/*
 * Checks what a restart with keep: true brings back: money, the owned car, its boosted speed and
 * the selected car. It also checks the offline gold bonus computed from the saved
 * last_time_played, and the number format of txt_int.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ProgressTests
{
    [Fact]
    public void Money_owned_car_stats_and_selection_come_back_in_the_next_run()
    {
        Driver d = Game.Start("Menu");
        // A fresh save folder gives a gold bonus of 1200 at the first start.
        Assert.Equal(1200, GameManager.me.gold_bonus);
        Assert.Equal("splash", GameObject.Find("Splash").GetComponent<Image>().sprite.name);
        d.Do("click Sound_off");
        Assert.Equal(0f, GameObject.Find("GameManager").GetComponent<AudioSource>().volume);
        d.Do("click Droite");
        d.Do("click Buy");
        d.Do("click Boost_speed");
        d.Do("click Save");
        d.Do("wait 1");
        int money = GameManager.me.money;

        d = Game.Start("WorldMap", keep: true);
        Assert.Equal(money, GameManager.me.money);
        Assert.True(GameManager.me.car[1].igot);
        Assert.Equal(3, GameManager.me.car[1].speed);
        Assert.Equal(1, GameManager.me.incar);
        d.Do("key Escape");
        Assert.Equal("Menu", Application.loadedLevelName);
        // txt_int keeps three significant digits with a K or M suffix; below 1000 it appends a
        // trailing space.
        Assert.Equal("1.50 K", GameManager.me.txt_int(1500));
        Assert.Equal("25.0 K", GameManager.me.txt_int(25000));
        Assert.Equal("2.50 M", GameManager.me.txt_int(2500000));
        Assert.Equal("999 ", GameManager.me.txt_int(999));
    }

    [Fact]
    public void Three_hours_away_pay_300_gold()
    {
        Driver d = Game.Start("Menu");
        d.Do("click Save");
        d.Do("wait 1");
        int money = GameManager.me.money;
        // Overwrites the saved timestamp with one three hours old, in DateTime.ToBinary form,
        // after Save has run, so the restart reads it and pays 300.
        ES2.Save<long>(DateTime.Now.AddHours(-3).ToBinary(), "last_time_played");
        Game.Start("Menu", keep: true);
        Assert.Equal(300, GameManager.me.gold_bonus);
        Assert.Equal(money + 300, GameManager.me.money);
        Assert.NotNull(GameObject.Find("gold_bonus(Clone)"));
    }
}
