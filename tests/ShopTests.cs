using UnityEngine;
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
        Assert.Equal(money - Menu.me.Cost * 1, GameManager.me.money);
    }
}
