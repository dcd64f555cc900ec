// The level scene (Level1, the LevelTable's name) as the Unity project holds it: easy and its spawn points (Respawn for
// the hero, the car and the turret's repop; Finish for the bots), a turret, Use objects, a mortar, the EventManager, the
// HUD, the bag; and the prefabs that the level scripts load (Canvas_end, txt_dmg), kept general for the other scenes
// that have an easy.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    [Prefabs]
    static void LevelPrefabs()
    {
        GameObject txt = Host.CreatePrefab("txt_dmg");
        Add<TextMesh>(txt);
        Add<txtdmg>(txt);
        Host.RegisterResource("txt_dmg", txt);

        // Ending's canvas: the result text, the stars, Retry and Menu (their Use sends Ending's method to the canvas)
        GameObject end = Host.CreatePrefab("Canvas_end");
        Add<Canvas>(end);
        GameObject menu = Go("menu", end);
        Text score = Label("fin_score", menu);
        GameObject stars = Go("stars", menu);
        for (int i = 0; i < 3; i++) Add<Image>(Go("star" + i, stars));
        GroupUi group = Add<GroupUi>(stars, g => { g.doo = GroupUi.Do.nothing; g.active_at_end = true; });
        foreach (string b in new[] { "Retry", "Menu" })
        {
            Add<Use>(CallButton(b, menu).gameObject, u => { u.send_Obj = end; u.send = b == "Retry" ? "Retry" : "change_scene"; });
        }
        AudioSource star = Add<AudioSource>(end);
        Add<Ending>(end, e => { e.menu = menu; e.fin_score = score; e.GStar = group; e.Audio_star = star; e.SuperStar = true; e.txt_level = true; e.Random_Bonus = new Vector2(10, 50); });
        Host.RegisterResource("Canvas_end", end);
    }

    /// <summary>What a fighting scene starts with: the GameManager check, the camera over the ground, the hero's spawn point.</summary>
    static void Arena()
    {
        Add<CheckGameManager>(Go("CheckGameManager"));
        Camera(new Vector3(0, 14, -12)).transform.rotation = Quaternion.Euler(50, 0, 0);
        Add<BoxCollider>(Go("Ground"), b => { b.center = new Vector3(0, -0.5f, 0); b.size = new Vector3(60, 1, 60); });
        Go("Spawn", Vector3.zero, null, "Respawn");
    }

    [Scene("Level1")]
    static void Level1Scene()
    {
        Arena();
        Go("BotSpawnA", new Vector3(-6, 0, 10), null, "Finish");
        Go("BotSpawnB", new Vector3(6, 0, 10), null, "Finish");
        Go("TurretSpot", new Vector3(8, 0, -4), null, "Respawn");

        GameObject bot = Fighter(Host.CreatePrefab("bot"), true);
        // the bot's hit Use (info broadcasts use_by_name "hit"): score times the combo, one more combo, the "hit" event
        Add<Use>(Go("hit", bot), u => { u.addscore = new Vector2(10, 20); u.combo = true; u.sevent = Use.Sevent.hit; });
        // a grenade: kinematic, as the stand-in's bodies slide without friction; it explodes where it is thrown
        GameObject grenade = Host.CreatePrefab("Grenade");
        Add<SphereCollider>(grenade, c => { c.isTrigger = true; c.radius = 0.2f; });
        Add<Rigidbody>(grenade, r => r.isKinematic = true);
        Add<grenade>(grenade);
        GameObject hud = Go("HUD");
        easy level = Add<easy>(Go("easy"), e =>
        {
            e.create_car = e.create_player = true;
            e.bot_nombre = -1;
            e.bot = new[] { bot };
            e.repop1 = Turret(Host.CreatePrefab("Turret"));
            e.inpot = new List<easy.control> { new easy.control(), new easy.control() };
            e.invoke_finish = 120;
            e.menu_player = hud;
            e.super_info = new[] { "Hit!" };
            e.life = 3;
            e.Grenade = grenade;
            e.explosion = Host.CreatePrefab("explosion");
        });
        EventManager.Ev onHit = new EventManager.Ev { name = "hit", action = new UnityEngine.Events.UnityEvent() };
        onHit.action.AddListener(() => level.Super_info(0));   // "Hit!" in the info label
        Add<EventManager>(Go("EventManager"), m => m.events.Add(onHit));
        // the turret waits for the hero: its Use switch enables it after a second
        tourelle turret = Turret(Go("Turret", new Vector3(8, 0, -4))).GetComponent<tourelle>();
        turret.enabled = false;
        Add<Use>(Go("TurretSwitch"), u => { u.auto_start = true; u.after = 1; u.mono = turret; });
        Pickup("Chest", new Vector3(-4, 0, 0), u => { u.money_cost = Use.Stat.rand; u.bonus.perso_atk = 1; u.info = "Power up"; });
        Pickup("Shrine", new Vector3(4, 0, 0), u => { u.gemme_cost = 500; u.bonus.perso_level = 1; u.info = "Blessed"; });
        Pickup("Goal", new Vector3(0, 0, -6), u => { u.You_Win = true; u.finish = true; });
        // the mortar: the hero in its zone sets off a grenade from it (easy's addscore at Hitme)
        level.Hitme = Pickup("Mortar", new Vector3(0, 0, 6), u => { u.send_Obj = level.gameObject; u.send = "addscore"; u.reactive_after = 4; });

        Add<Canvas>(hud);
        foreach (string d in new[] { "score", "Money", "Gemme", "info", "dps", "life", "combo" })
            HelpLabel(d, hud, Parse<Txt_Help_gui.Do>(d));
        foreach (string d in new[] { "player_life", "energie" })
        {
            StatSlider(d, hud, d);
            hud.transform.Find(d).GetComponent<Slider>().maxValue = d == "energie" ? 100 : 1000;
        }
        GameObject hearts = Go("Hearts", hud);
        for (int i = 0; i < 3; i++) Add<Image>(Go("heart" + i, hearts));
        Add<GroupUi>(hearts);
        GameObject lives = Go("Lives", hud);
        for (int i = 0; i < 3; i++) Add<Image>(Go("life" + i, lives));
        level.UIlife = Add<GroupUi>(lives, g => g.doo = GroupUi.Do.nothing);
        Add<CountdownTimer>(Label("Timer", hud).gameObject);
        GameObject arrow = Go("Arrow", hud);
        Add<RectTransform>(arrow);
        Add<Image>(arrow);
        Add<flechelook>(arrow, f => f.look_all = true);
        GameObject bar = Go("skillBar", hud);
        foreach (string s in new[] { "atk", "shoot" })
        {
            Add<fastbouton>(CallButton(s, bar).gameObject, f => { f.bol = true; f.cost = 5; });
        }
        Add<skillBar>(bar);
        Add<newbouton>(CallButton("Def", hud).gameObject, n => n.doo = newbouton.doing.dodef);
        Add<clock>(Add<Image>(Go("clock", hud)).gameObject);
        BagButtons(level);
    }

    /// <summary>A trigger that the hero (tag Player) sets off: its Use charges and gives what it holds.</summary>
    static Collider Pickup(string name, Vector3 position, System.Action<Use> set)
    {
        GameObject go = Go(name, position);
        BoxCollider box = Add<BoxCollider>(go, b => { b.isTrigger = true; b.center = Vector3.up; b.size = new Vector3(1, 2, 1); });
        Add<Use>(go, u => { u.onhit_by_player = u.ready_to_active = true; set(u); });
        return box;
    }

    /// <summary>A turret: its trigger finds the hero, its gun's Use runs at each shot, a tap on it (easy's hitme) kills it.</summary>
    static GameObject Turret(GameObject go)
    {
        Add<SphereCollider>(go, c => { c.isTrigger = true; c.radius = 4; });
        Animator a = Add<Animator>(go);
        a.AddState("idle");
        a.AddState("dead");
        Add<Use>(go, u => { u.send_Obj = go; u.send = "takedmg"; });
        Use gun = Add<Use>(Go("gun", go), u => u.info = "Turret hits you");
        Add<tourelle>(go, t => { t.meca = a; t.action = gun; });
        return go;
    }
}
