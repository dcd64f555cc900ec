// The Inventory scene — shop, bag and equipment cards, loot pickups, and what is saved.
using System.Linq;
using UnityEngine;
using Xunit;

public class InventoryTests
{
    // The shop's cards of different loot, each as the drag command finds it by name.
    static Item[] ShopCards() => invo.me.zone_shop.GetComponentsInChildren<Item>().GroupBy(i => i.loot.id)
        .Select(g => GameObject.Find(g.First().name).GetComponent<Item>()).ToArray();

    /// <summary>
    /// Lists loot ids in GetComponentsInChildren order, so the array equality checks below also
    /// compare order. An empty zone gives an empty array.
    /// </summary>
    static int[] Ids(GameObject zone) => zone.GetComponentsInChildren<Item>().Select(i => i.loot.id).ToArray();

    [Fact]
    public void A_card_bought_into_the_equipment_and_a_picked_up_loot_stay_after_a_new_start()
    {
        Driver d = Game.Start("Inventory");
        Item card = ShopCards()[0];
        // Requires a positive cost and attack and a non-empty name on the first card; without them
        // the money and attack checks below could pass with nothing changed.
        Assert.True(card.loot.cost > 0 && card.loot.atk > 0 && card.loot.rname != "");
        // The card's background colour is the entry of invo.me.color indexed by the loot's rarity.
        Assert.Equal(invo.me.color[(int)card.loot.rare], card.imgback.color);
        int money = GameManager.me.money;
        d.Do("drag " + card.name + " zone_stuff");
        // Equipping a shop card buys it: for example money 1000 and cost 300 leave 700, and the
        // card's attack becomes the hero's whole attack.
        Assert.Equal(money - (int)card.loot.cost, GameManager.me.money);
        Assert.Equal(card.loot.atk, GameManager.me.atk);

        d.Do("wait 8");                        // instance_Random scatters the pickups after 7 s
        d.Do("swipe 640 360 700 360");         // pick one on the ZONE and release it
        // Single throws unless exactly one loot id is in the bag, so the swipe must have picked up
        // exactly one pickup.
        int picked = GameManager.me.item_bag.Single();
        Assert.Equal(new[] { picked }, Ids(invo.me.zone_hand));
        d.Do("wait 0.5");
        int equipped = card.loot.id;
        money = GameManager.me.money;

        // keep: true reuses the save folder, so this start loads what the first run saved; the new
        // Driver is not needed.
        Game.Start("Inventory", keep: true);
        Assert.Equal(money, GameManager.me.money);
        Assert.Equal(new[] { picked }, Ids(invo.me.zone_hand));
        Assert.Equal(new[] { equipped }, Ids(invo.me.zone_stuff));
    }

    [Fact]
    public void A_shop_card_is_bought_only_when_money_covers_its_cost()
    {
        Driver d = Game.Start("Inventory");
        Item card = ShopCards()[0];
        // Money is one below the price. The short wait lets frames run after the change before the
        // drag is tried.
        invo.me.money = card.loot.cost - 1;
        d.Do("wait 0.1");
        d.Do("drag " + card.name + " zone_hand");
        // The refused card stays under the shop zone, and money is untouched.
        Assert.Equal(invo.me.zone_shop.transform, card.transform.parent);
        Assert.Equal(card.loot.cost - 1, invo.me.money);

        invo.me.money = card.loot.cost;
        d.Do("wait 0.1");
        d.Do("drag " + card.name + " zone_hand");
        Assert.Equal(invo.me.zone_hand.transform, card.transform.parent);
        // With money set exactly to the price, the purchase leaves 0, and GameManager reports the
        // value that was set on invo.
        Assert.Equal(0, GameManager.me.money);
        // The info text is "buy" followed directly by the name with no space, then " for +" and
        // the cost.
        Assert.Equal("buy" + card.loot.rname + " for +" + card.loot.cost, invo.me.txt_info.text);
    }

    [Fact]
    public void A_card_dropped_in_the_shop_is_sold_only_when_can_sell()
    {
        Driver d = Game.Start("Inventory");
        Item card = ShopCards()[0];
        // This first drag buys the card out of the shop into the hand.
        d.Do("drag " + card.name + " zone_hand");
        int money = GameManager.me.money;

        invo.me.can_sell = false;
        d.Do("drag " + card.name + " shop");
        // Unity's overloaded == makes a destroyed object equal null, so card != null shows the
        // refused sale kept the card; the check further down uses the same rule to show the sale
        // destroyed it.
        Assert.True(card != null);
        Assert.Equal(money, GameManager.me.money);
        Assert.Empty(GameManager.me.item_bag);

        // Left in the shop, the card is bought again when it comes out.
        invo.me.can_sell = true;
        d.Do("drag " + card.name + " zone_hand");
        Assert.Equal(money - (int)card.loot.cost, GameManager.me.money);
        d.Do("drag " + card.name + " shop");
        // Worked case: money 1000, cost 300 and sell 150 give 700 after the rebuy and 850 after
        // the sale.
        Assert.Equal(money - (int)card.loot.cost + (int)card.loot.sell, GameManager.me.money);
        Assert.True(card == null);
        Assert.Empty(GameManager.me.item_bag);
    }

    [Fact]
    public void Equipped_cards_make_the_stats_and_unequipping_takes_theirs_away()
    {
        // Seeding Unity's random generator before the start makes the shop's cards repeatable, and
        // the test needs at least two distinct cards.
        Random.InitState(1);
        Driver d = Game.Start("Inventory");
        Item[] cards = ShopCards();
        Item a = cards[0], b = cards[1];
        int money = GameManager.me.money;
        d.Do("drag " + a.name + " zone_stuff");
        d.Do("drag " + b.name + " zone_stuff");
        // Each stat is the sum over the equipped cards.
        Assert.Equal(a.loot.atk + b.loot.atk, GameManager.me.atk);
        Assert.Equal(a.loot.def + b.loot.def, GameManager.me.def);
        Assert.Equal(a.loot.mtk + b.loot.mtk, GameManager.me.mtk);

        // Dragging a to the hand unequips it: the stats fall back to b's alone, a's id moves to
        // the bag list, and no money is refunded.
        d.Do("drag " + a.name + " zone_hand");
        Assert.Equal(b.loot.atk, GameManager.me.atk);
        Assert.Equal(b.loot.mtk, GameManager.me.mtk);
        Assert.Equal(new[] { b.loot.id }, GameManager.me.item_stuff);
        Assert.Equal(new[] { a.loot.id }, GameManager.me.item_bag);
        Assert.Equal(money - (int)a.loot.cost - (int)b.loot.cost, GameManager.me.money);
    }
}
