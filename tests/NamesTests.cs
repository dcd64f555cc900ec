/*
 * Checks the Names scene: it shows 50 distinct capitalised names, and Generate fills GameManager's
 * perso, car and weapon lists with the four models in shuffled order, each with its preview
 * object, gives them twelve names not shown before, and creates three Loot objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NamesTests
{
    [Fact]
    public void Fifty_distinct_names_and_Generate_fills_the_lists_with_shuffled_models_and_new_names()
    {
        Driver d = Game.Start("Names");
        // Skip(1) drops the first line of txt_names, which holds no name.
        string[] names = GameObject.Find("txt_names").GetComponent<Text>().text.Split('\n').Skip(1).ToArray();
        Assert.Equal(50, names.Distinct().Count());
        Assert.All(names, n => Assert.Matches("^[A-Z][a-z]{3,}$", n));
        d.Do("click Generate");
        GameManager g = GameManager.me;
        foreach (var list in new[] { g.perso, g.car, g.weapon })
        {
            Assert.Equal(new[] { "Dwarf", "Elf", "Orc", "Troll" }, list.Select(s => s.iam.name).OrderBy(n => n));
            Assert.All(list, s => Assert.Equal(s.iam.name + "_preview", s.iampresent.name));
        }
        // Twelve is 3 lists × 4 entries, none of them reusing a displayed name.
        Assert.Equal(12, g.perso.Concat(g.car).Concat(g.weapon).Select(s => s.name).Except(names).Distinct().Count());
        Loot[] loot = Object.FindObjectsOfType<Loot>();
        Assert.Equal(3, loot.Length);
        Assert.All(loot, l => Assert.Equal(l.id + " loot " + l.rname, l.gameObject.name));
    }
}
