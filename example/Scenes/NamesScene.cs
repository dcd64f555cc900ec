// The Names scene: NameGenDemo's list, a GenerationGameMan (its Generate button) over the scene's GameManager, Generation's loot.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
    [Scene("Names")]
    static void NamesScene()
    {
        // Resources.Load returns an Object, so it is cast to GameObject before instantiating.
        GameObject gm = Object.Instantiate((GameObject)Resources.Load("GameManager"));   // the prefab's instance in the scene
        // The rename removes the "(Clone)" suffix that Instantiate adds.
        gm.name = "GameManager";
        GameObject canvas = Go("Canvas");
        Add<Canvas>(canvas);
        GameObject ng = Go("NameGenerator");
        Lexic.NameGenerator namegen = Add<Lexic.NameGenerator>(ng);
        // NameGenDemo gets the NameGenerator's GameObject, not the component.
        Add<NameGenDemo>(Label("txt_names", canvas).gameObject, d => d.nameGenObject = ng);

        string[] models = { "Orc", "Elf", "Dwarf", "Troll" };
        GenerationGameMan gen = Add<GenerationGameMan>(Go("Generator"), g =>
        {
            g.gg = gm.GetComponent<GameManager>(); g.namegen = namegen; g.Perso = g.Car = g.Weapon = true;
            // One prefab per model name, in the same order as the preview list. For example, index
            // 0 is "Orc" here and "Orc_preview" in objiampresent.
            g.objiam = models.Select(Host.CreatePrefab).ToList();
            g.objiampresent = models.Select(m => Host.CreatePrefab(m + "_preview")).ToList();
        });
        // gen.create is bound after gen is configured.
        CallButton("Generate", canvas, gen.create);
        HelpLabel("txt_perso", canvas, Txt_Help_gui.Do.name_perso);
        HelpLabel("txt_car", canvas, Txt_Help_gui.Do.name_car);
        HelpLabel("txt_weapon", canvas, Txt_Help_gui.Do.name_weapon);

        GameObject loot = Host.CreatePrefab("loot");
        Add<Loot>(loot);
        Add<Generation>(Go("Generation"), g =>
        {
            // The loot generator shares the single NameGenerator component through a one-element
            // array.
            g.obj = loot; g.usename = true; g.Ilevel = 1; g.namegen = new[] { namegen }; g.lvl = new[] { invo.rare.rare };
            g.spr = new List<Sprite> { new Sprite(), new Sprite(), new Sprite() }; g.base_name = " loot "; g.base_agi = 5;
        });
    }
}
