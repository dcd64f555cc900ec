// The GameManager prefab that Resources.Load("GameManager") gives, its lists filled as the inspector holds them.
using System;
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// The level lists hold LevelCount × LevelCount + 1 entries: with 10, that is 101.
    /// </summary>
    public const int LevelCount = 10;

    [Prefabs]
    static void GameManagerPrefab() => GameManagerFor(null);

    /// <summary>Registers the GameManager prefab; a scene of a game whose project fills the lists otherwise passes set.</summary>
    public static void GameManagerFor(Action<GameManager> set)
    {
        GameObject gm = Host.CreatePrefab("GameManager");
        Add<AudioSource>(gm);
        Add<GameManager>(gm, g =>
        {
            // Only the first entry in each list is owned.
            g.car = new List<GameManager.Stuff> { Stuff("Red car", 0, true, "car0"), Stuff("Blue car", 1, false, "car1"), Stuff("Gold car", 2, false, "car2") };
            g.perso = new List<GameManager.Stuff> { Stuff("Knight", 0, true, "hero0"), Stuff("Archer", 1, false, "hero1"), Stuff("Mage", 2, false, "hero2") };
            g.weapon = new List<GameManager.Stuff> { Stuff("Sword", 0, true, "weapon0"), Stuff("Bow", 1, false, "weapon1"), Stuff("Staff", 2, false, "weapon2") };
            // 101 zero entries in both lvl and lvl_star.
            g.lvl = new List<int>(new int[LevelCount * LevelCount + 1]);
            g.lvl_star = new List<int>(new int[LevelCount * LevelCount + 1]);
            g.LevelTable = new[] { "Level1" };
            g.pub_type = new List<Adztype> { Adztype.admob, Adztype.unity };
            g.draw_bonus = true;
            g.can_quit = true;
            g.inapp = true;
            g.image_splash = new Sprite { name = "splash" };
            g.image_money = new Sprite { name = "money" };
            // set runs after all the defaults, so whatever it assigns replaces them.
            set?.Invoke(g);
        });
        // Registered under "GameManager", together with a bare gold_bonus prefab.
        Host.RegisterResource("GameManager", gm);

        GameObject bonus = Host.CreatePrefab("gold_bonus");
        Host.RegisterResource("gold_bonus", bonus);
    }

    static GameManager.Stuff Stuff(string name, int i, bool owned, string model)
    {
        GameObject preview = Host.CreatePrefab(model + "_preview");
        Add<MeshRenderer>(preview);
        // For index i, the third argument is 1 + i and the fourth is 1000 × (i + 1): i = 2 gives 3
        // and 3000. The preview prefab with its MeshRenderer goes into iampresent.
        return new GameManager.Stuff(1, 1, 1 + i, 1000 * (i + 1), 1, PlayPrefab(model, i), name, owned) { iampresent = preview };
    }
}
