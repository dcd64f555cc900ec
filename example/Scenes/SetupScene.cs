// The Setup scene: buttons that call the setup tools (Applycar, sfx, AnimationClipOverrides) and switch on the group whose
// tools work at their start; two texts with the mesh effects; the console label. SetupFast is what LoadSetup adds.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

public static partial class Scenes
{
    /// <summary>A car body model: its first child holds the four wheel nodes named body name + suffix.</summary>
    static GameObject CarBody(string name)
    {
        // The prefab holds a "mesh" child. The wheel nodes sit under that child, not directly
        // under the prefab.
        GameObject b = Host.CreatePrefab(name), mesh = Go("mesh", b);
        // Each tuple is a suffix with its x and z. For example, Truck gets "Truck_FL" at (-0.8,
        // 0.3, 1.2) and "Truck_RR" at (0.8, 0.3, -1.2).
        foreach (var (s, x, z) in new[] { ("_FL", -0.8f, 1.2f), ("_RR", 0.8f, -1.2f), ("_FR", 0.8f, 1.2f), ("_RL", -0.8f, -1.2f) })
            Go(name + s, new Vector3(x, 0.3f, z), mesh);
        return b;
    }

    [Scene("Setup")]
    static void SetupScene()
    {
        Add<CheckGameManager>(Go("CheckGameManager"));
        Camera(new Vector3(0, 1, -10));
        GameObject canvas = Go("Canvas");
        Add<Canvas>(canvas);

        // The car prefab gets a body node and four chains: suspensionXX, then wheel, rim and tire.
        GameObject car = Host.CreatePrefab("car");
        Go("body", car);
        foreach (string s in new[] { "FL", "RR", "FR", "RL" }) Go("tire", Go("rim", Go("wheel", Go("suspension" + s, car))));
        Applycar ap = Add<Applycar>(Go("Applycar"), a =>
        {
            // The body starts as the first entry of bodys, the Truck.
            a.car = car; a.bodys = new[] { CarBody("Truck"), CarBody("Van") }; a.body = a.bodys[0]; a.vv = new Vector3(0, 0.5f, 0);
            // These four suffixes are the ones CarBody appends, so each matches one wheel node,
            // such as "Van_FR" for sroue_Ad.
            a.sroue_Bd = "_FL"; a.sroue_Bg = "_RR"; a.sroue_Ad = "_FR"; a.sroue_Ag = "_RL"; a.vB = a.vD = new Vector3(0, 180, 0);
        });
        CallButton("One", canvas, ap.one);
        CallButton("All", canvas, ap.all);

        GameObject hit = Host.CreatePrefab("hit");
        Add<TextMesh>(hit, t => t.fontSize = 20);
        Add<txtdmg>(hit, t => { t.st = "-42"; t.boost = true; });
        // The sfx is created inline and its sf method becomes the listener. It spawns nothing but
        // the "hit" prefab configured above.
        CallButton("Sfx", canvas, Add<sfx>(Go("sfx", new Vector3(0, 2, 0)), s => s.obj = hit).sf);

        GameObject hero = Go("Hero");
        Animator meca = Add<Animator>(hero, a => a.runtimeAnimatorController = new RuntimeAnimatorController { name = "Base" });
        AnimationClipOverrides ov = Add<AnimationClipOverrides>(hero);
        // clipOverrides is non-public, so it is set through reflection. The field name, clipNamed
        // and overrideWith must match exactly; otherwise GetField returns null and the next calls
        // throw.
        FieldInfo f = typeof(AnimationClipOverrides).GetField("clipOverrides", BindingFlags.NonPublic | BindingFlags.Instance);
        // Passing true lets CreateInstance use a non-public parameterless constructor of the
        // element type.
        object one = Activator.CreateInstance(f.FieldType.GetElementType(), true);
        one.GetType().GetField("clipNamed").SetValue(one, "idle");
        one.GetType().GetField("overrideWith").SetValue(one, new AnimationClip { name = "dance" });
        Array list = Array.CreateInstance(one.GetType(), 1);
        list.SetValue(one, 0);
        // Replaces the whole array with one entry that maps "idle" to the "dance" clip.
        f.SetValue(ov, list);
        // The lambda captures ov and meca, so Init runs on this hero's animator when the button is
        // pressed.
        CallButton("Override", canvas, () => ov.Init(meca));

        Add<CylinderText>(Label("txt_cylinder", canvas, "Village").gameObject, c => c.radius = 20);
        Add<BestFitOutline>(Label("txt_outline", canvas, "Village").gameObject);
        GameObject dummy = Go("Dummy");
        // This Basic_anim is added disabled. Its Target is a separate empty object.
        Add<Basic_anim>(dummy, b => { b.enabled = false; b.Target = Go("Target"); });
        // The console writes to the Text that Label put on this same object.
        Add<console>(Label("txt_console", canvas).gameObject, c => { c.tt = c.GetComponent<Text>(); c.basic = dummy.GetComponent<Basic_anim>(); });

        // Every tool object is created under this root while it is active. The root is switched
        // off at 418.
        GameObject tools = Go("Tools");
        Add<BoxCollider>(Go("Ground", new Vector3(0, -0.5f, 0), tools), c => c.size = new Vector3(40, 1, 40));
        Add<BoxCollider>(Go("Shelf", new Vector3(5, 3, 0), tools));
        Add<getchild>(Go("Cup", new Vector3(5, 2.4f, 0), tools));
        Add<hitdown>(Go("Rock", new Vector3(-5, 10, 0), tools));
        GameObject decor = Go("Decor", tools);
        GameObject[] decos = { Go("Deco0", decor), Go("Deco1", decor) };
        // Both decor children start inactive before HideBylvl receives them as mat.
        foreach (GameObject d in decos) d.SetActive(false);
        Add<HideBylvl>(decor, h => h.mat = decos);
        // Go sets the world position after parenting, so the Flag sits at (2, 3, 0) under Pole.
        Add<Fast_Unparent>(Go("Flag", new Vector3(2, 3, 0), Go("Pole", tools)));
        // UVmove is added with AddComponent directly, so Fill does not run on it.
        Add<MeshRenderer>(Go("River", tools)).gameObject.AddComponent<UVmove>().speed = 0.5f;
        Add<Sactive>(Go("Sign", tools), s => s.atstart = Sactive.Do.Distance);
        Add<LoadSetup>(Go("LoadSetup", tools));
        GameObject score = Go("Score", tools);
        // The TextMesh is added inside Txt's callback, on the same Score object.
        Add<Txt>(score, t => { t.txt = Add<TextMesh>(score); t.Dmg = 99; });
        GameObject panel = Go("Panel", new Vector3(100, 100, 0), tools);
        Add<RectTransform>(panel);
        Add<fixrotation>(panel);
        tools.SetActive(false);
        // The Tools button is the only thing here that switches the group back on.
        CallButton("Tools", canvas, () => tools.SetActive(true));
    }

    /// <summary>
    /// This scene holds only a label under a SetupFast object.
    /// </summary>
    [Scene("SetupFast")]
    static void SetupFastScene() => Label("txt_setupfast", Go("SetupFast"), "SetupFast added");
}
