// The shooter scene (Level, Level_Generateur, waves of bot), as the Unity project holds it.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    [Scene("Shooter")]
    static void ShooterScene()
    {
        Add<CheckGameManager>(Go("CheckGameManager"));
        Camera(new Vector3(0, 0, -10));
        GameObject ground = Go("Ground");
        ground.layer = 8;
        Add<BoxCollider>(ground, c => c.size = new Vector3(40, 20, 0.1f));
        // The weapon is the touch point: easy puts it where the finger is.
        GameObject weapon = Go("Weapon", new Vector3(0, -8, 0), null, "Player");
        Add<BoxCollider2D>(weapon, c => { c.isTrigger = true; c.size = new Vector2(2, 2); });
        Add<Rigidbody2D>(weapon, r => r.isKinematic = true);
        Add<easy>(Go("easy"), e => { e.hit_pos = weapon.transform; e.layer_ground = 1 << 8; });
        GameObject canvas = Go("Canvas");
        Add<Canvas>(canvas);
        HelpLabel("txt_score", canvas, Txt_Help_gui.Do.score);

        GameObject level = Go("Level", new Vector3(12, 0, 0));
        Level lv = Add<Level>(level);
        Add<Level_Generateur>(level, g =>
        {
            g.lvl = lv; g.count = 3;
            g.Spawn = new List<GameObject> { Host.CreatePrefab("spawn") };
            g.obj = new List<GameObject> { Flyer("bot", 5) };
            g.Obj_boss = new List<GameObject> { Flyer("boss", 5) };
        });
    }

    /// <summary>A flying enemy: bot with its curve ranges, a 2D collider, an animator, loot and explosion.</summary>
    static GameObject Flyer(string name, float speed)
    {
        GameObject b = Host.CreatePrefab(name);
        Add<CircleCollider2D>(b);
        Add<Animator>(b);
        Add<bot>(b, x =>
        {
            x.speed = speed; x.randx = new Vector2(-1, 1); x.randy = new Vector2(-1, 1); x.chance_drop = 100;
            x.obj_spawn = Host.CreatePrefab("loot"); x.obj_destroy = Host.CreatePrefab("explosion");
        });
        return b;
    }
}
