// The arcade mini-game scenes Duck, Waves, Grow, Match and Jump, as the Unity project holds them: each with its easy.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Adds the parts shared by the arcade scenes and returns their easy. The single control goes
    /// into inpot before set runs, so a scene's set can change it. The Canvas made here is what
    /// Grow and Match later find by name.
    /// </summary>
    static easy ArcadeEasy(System.Action<easy> set = null)
    {
        Add<CheckGameManager>(Go("CheckGameManager"));
        Camera(new Vector3(0, 1, -10));
        Add<Canvas>(Go("Canvas"));
        return Add<easy>(Go("easy"), e => { e.inpot.Add(new easy.control()); set?.Invoke(e); });
    }

    /// <summary>A prefab that its Animator and MecaBot keep acting.</summary>
    static GameObject Critter(string name, params string[] acts)
    {
        GameObject go = Host.CreatePrefab(name);
        Add<Animator>(go);
        Add<BoxCollider>(go);
        // acts becomes MecaBot's strs, so Critter("Duck", "fly", "dive") gives strs { "fly",
        // "dive" }.
        Add<MecaBot>(go, m => m.strs = acts);
        return go;
    }

    [Scene("Duck")]
    static void DuckScene()
    {
        // easy's car is a bare "Boat" object with no components.
        ArcadeEasy(e => e.car = Go("Boat"));
        Add<pechecanard>(Go("pechecanard"), p =>
        {
            p.auto_start = true; p.auto_destroy = true;
            // One Duck prefab and two positions on either side of the view: x = -6 and 6, at
            // height 2 and z = 5.
            p.obj = new[] { Critter("Duck", "fly", "dive") };
            p.pos = new[] { Go("pos1", new Vector3(-6, 2, 5)), Go("pos2", new Vector3(6, 2, 5)) };
        });
    }

    [Scene("Waves")]
    static void WavesScene()
    {
        ArcadeEasy();
        GameObject wolf = Critter("Wolf", "atk", "howl");
        Add<MecaMagnitude>(wolf);
        Add<fastvelocity>(wolf, f => f.value_transform = new Vector3(0, 0, 2));
        // i * 6 - 3 gives two Respawn-tagged points at x = -3 and 3, both 20 units ahead.
        for (int i = 0; i < 2; i++) Go("spawn" + i, new Vector3(i * 6 - 3, 0, 20), null, "Respawn");
        // spawnfast's list gets the wolf prefab, already carrying MecaMagnitude and fastvelocity.
        Add<spawnfast>(Go("spawnfast"), s => s.obj.Add(wolf));
        GameObject thrower = Go("Thrower");
        // The Thrower's Animator and AudioSource are added inside the initializer and handed
        // straight to MecaSpeed, along with the state name "throw".
        Add<MecaSpeed>(thrower, m => { m.anime = Add<Animator>(thrower); m.go = "throw"; m.son = Add<AudioSource>(thrower); });
    }

    [Scene("Grow")]
    static void GrowScene()
    {
        easy e = ArcadeEasy();
        GameObject hero = Go("Hero");
        Add<info>(hero);
        GameObject fx = Host.CreatePrefab("grow_fx");
        Add<ParticleSystem>(fx);
        Add<particuleScale>(fx);
        // The "grow" child of the hero carries a Use whose Insta is the particle prefab.
        Add<Use>(Go("grow", hero), u => u.Insta = fx);
        GameObject canvas = GameObject.Find("Canvas");
        // camvv holds 51 zero vectors. vv is looked up by the name "Main Camera", so it depends on
        // the camera that ArcadeEasy added above.
        Add<Growup>(Go("Growup"), g => { g.txt = Label("txt_level", canvas); g.camvv = new Vector3[51]; g.vv = GameObject.Find("Main Camera").transform; g.y = 1; g.z = 2; g.lvl = 1; });
        // Clicking bt_grow calls this scene's easy.OnClick, which is why the easy is kept at 183.
        CallButton("bt_grow", canvas, e.OnClick);
    }

    [Scene("Match")]
    static void MatchScene()
    {
        ArcadeEasy(e => { e.son_best = Sound("son_best", e.gameObject); e.son_bonus = Sound("son_bonus", e.gameObject); e.son_push_bonus = Sound("son_push_bonus", e.gameObject); e.son_take_bonus = Sound("son_take_bonus", e.gameObject); });
        // The two materials are shared by all three dudes' fast_hit.
        Material[] mats = { new Material { name = "red" }, new Material { name = "blue" } };
        for (int i = 0; i < 3; i++)
        {
            // i * 4 - 4 places the dudes at x = -4, 0 and 4.
            GameObject dude = Go("Dude" + i, new Vector3(i * 4 - 4, 1, 0));
            Add<SkinnedMeshRenderer>(Go("body", dude));
            Add<Animator>(dude);
            Add<NavMeshAgent>(dude);
            Add<BoxCollider>(dude);
            Add<fast_hit>(dude, f => f.mat = mats);
        }
        HelpLabel("txt_score", GameObject.Find("Canvas"), Txt_Help_gui.Do.score);
    }

    [Scene("Jump")]
    static void JumpScene()
    {
        // The lion prefab is made before ArcadeEasy, because the set callback stores it as repop2.
        GameObject lion = Critter("Lion", "roar");
        Add<ondistance>(lion);
        GameObject hero = Go("Hero", new Vector3(0, 1, 0));
        ArcadeEasy(e => { e.player = hero; e.iam = hero; e.repop2 = lion; });
        Add<CharacterController>(hero);
        Add<Animator>(hero);
        Add<Basic_anim>(hero);
        Add<superjump>(hero);
        // The Passenger is a child of the hero, 2.75 units up, and its bodyhelp is set to follow.
        GameObject passenger = Go("Passenger", new Vector3(0, 2.75f, 0), hero);
        Add<Animator>(passenger);
        Add<BoxCollider>(passenger, b => b.size = Vector3.one * 0.5f);
        Add<Rigidbody>(passenger);
        Add<bodyhelp>(passenger, b => b.follow = true);
        // "ahead" starts at the hero's position (0, 1, 0), and its two Finish children sit at z =
        // 15 and z = 20.
        GameObject ahead = Go("ahead", hero.transform.position);
        Add<follow>(ahead, f => f.y = false);
        Go("ahead1", new Vector3(0, 1, 15), ahead, "Finish");
        Go("ahead2", new Vector3(3, 1, 20), ahead, "Finish");
        // Renaming the copy drops Instantiate's "(Clone)" suffix, so the scene has an object named
        // "Lion" at z = 10.
        Object.Instantiate(lion, new Vector3(0, 1, 10), Quaternion.identity).name = "Lion";
        Add<BoxCollider>(Go("Sign", new Vector3(0, 10, 60)), b => b.size = new Vector3(4, 10, 0.2f));
        // The ground box is centred at y = -0.5 with height 1, so its top is at y = 0; its
        // 200-unit length runs from z = -50 to z = 150.
        Add<BoxCollider>(Go("Ground", new Vector3(0, -0.5f, 50)), b => b.size = new Vector3(20, 1, 200));
    }
}
