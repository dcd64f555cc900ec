// The Dino scene (dino merge), as the Unity project holds it.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    [Scene("Dino")]
    static void DinoScene()
    {
        // Ground zones on layer 8: thin boxes on the plane z = 0. The pen (block_pos[1]) is small: its dinos stand under screen (640, 360).
        GameObject Ground(string name, float x, float y, float w, float h)
        {
            GameObject g = Go(name, new Vector3(x, y, 0));
            g.layer = 8;
            Add<BoxCollider>(g, b => b.size = new Vector3(w, h, 0.1f));
            return g;
        }

        Add<CheckGameManager>(Go("CheckGameManager"));
        Camera(new Vector3(0, 0, -10.3923f));   // 60 pixels a unit on z = 0: world (x, y) is on screen (640 + 60x, 360 + 60y)
        Add<easy>(Go("easy"));
        GameObject info = Go("Canvas_info");
        Add<Canvas>(info);

        GameObject label = Host.CreatePrefab("Canvas_unit");
        Text star = Label("txt_star", label), life = Label("txt_life", label), def = Label("txt_def", label);
        Add<WorldPositionUI>(label, w => { w.txt_star = star; w.txt_life = life; w.txt_def = def; });

        GameObject[] dino = new GameObject[4];
        for (int l = 1; l <= 4; l++)
        {
            int lv = l;
            dino[l - 1] = Host.CreatePrefab("dino" + l);
            dino[l - 1].tag = "Player";
            Add<SpriteRenderer>(dino[l - 1]);
            Add<BoxCollider>(dino[l - 1], b => b.size = new Vector3(2, 2, 1));
            Add<unit>(dino[l - 1], u => { u.vie = 10 * lv; u.def = lv; u.atk = 2 * lv; });
        }

        GameObject evoGo = Go("evo");
        Add<evo>(evoGo, e =>
        {
            e.dino = dino;
            e.block_pos = new[] { Ground("field", 0, 0, 22, 13), Ground("pen", 0, 0, 2, 2), Ground("wait", 5, -4, 6, 1) };
            e.dino_pos = new[] { Go("dino_pos0", new Vector3(4, -4, 0)), Go("dino_pos1", new Vector3(6, -4, 0)) };
            e.bigone = new GameObject[2]; e.biglife = new int[2]; e.cost_buy = new[] { 6, 6 }; e.bigdef = new[] { 4, 4 };
            e.bigboss = Add<gBoss>(Go("boss", new Vector3(8, 0, 0)), b => { b.vie = 10; b.def = 2; b.atk = 3; });
            e.layer_ground = 1 << 8;
            e.test = Go("test");
            e.Canvas_unit = label; e.Canvas_info = info;
            e.explo = Host.CreatePrefab("explo"); e.magi = Host.CreatePrefab("magi");
            e.loot = Host.CreatePrefab("loot"); e.loot_chance = 25;
            e.son_atk = Sound("son_atk", evoGo); e.son_pop = Sound("son_pop", evoGo);
        });

        // Eight eggs of kind 0 (enough for one level-4 dino) and one of kind 1, in a row at y = 4.
        for (int i = 0; i < 9; i++)
        {
            GameObject egg = Go("egg" + i, new Vector3(2 * i - 8, 4, 0), null, "Player");
            Add<Animation>(Go("hatch", egg));
            Add<BoxCollider>(egg);
            Add<oeuf>(egg, o => { o.iam = i / 8; o.fix_scale = Vector3.one; });
        }
    }
}
