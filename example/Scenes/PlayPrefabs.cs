// The playable prefabs that GameManager's car/perso/weapon lists point at (Stuff.iam), and the level's fighters.
using System;
using UnityEngine;

public static partial class Scenes
{
    static GameObject PlayPrefab(string model, int i)
    {
        GameObject go = Host.CreatePrefab(model);
        if (model.StartsWith("hero")) Fighter(go, false).GetComponent<Basic_anim>().max_speed.y += i;
        else if (model.StartsWith("weapon")) Gun(go, i + 1);
        else
        {
            // a car: a kinematic body tagged Player, its front and rear colliders named as Parking reads them
            go.tag = "Player";
            Add<Rigidbody>(go, r => r.isKinematic = true);
            Add<BoxCollider>(go, b => { b.center = new Vector3(0, 0.5f, 0); b.size = new Vector3(2, 1, 4); });
            foreach (string n in new[] { "frontcollider", "rearcollider" })
                Add<BoxCollider>(Go(n, new Vector3(0, 0.5f, n[0] == 'f' ? 2 : -2), go), b => b.isTrigger = true);
        }
        return go;
    }

    /// <summary>A hero (tagged Player) or a bot: Basic_anim, info, CharacterController, an Animator whose states carry
    /// start/fast_meca/Mecactive/check (atk, shoot, hit and dead entered while their bool is set), a sword; the hero
    /// also a homing gun, end_if_player and the "dead" Use, either of which ends the level when it dies.</summary>
    static GameObject Fighter(GameObject go, bool bot)
    {
        if (!bot) go.tag = "Player";
        Add<CharacterController>(go, c => c.center = Vector3.up);
        Animator a = Add<Animator>(go);
        a.AddState("move");
        a.AddState("atk", 0.5f, "move", "atk");
        a.AddState("shoot", 0.5f, "move", "shoot");
        a.AddState("hit", 0.3f, "move", "hit");
        a.AddState("dead", 1f, null, "dead");
        a.AddStateBehaviour("move", Sm<start>(s => s.curve = new AnimationCurve()));
        a.AddStateBehaviour("atk", Sm<fast_meca>(m => m.use_action = fast_meca.Action.atk));
        a.AddStateBehaviour("atk", Sm<Mecactive>(m => m.nam = "slash"));
        a.AddStateBehaviour("shoot", Sm<fast_meca>(m => { m.use_action = fast_meca.Action.shoot; m.atk = false; m.setbool = "shoot"; }));
        a.AddStateBehaviour("hit", Sm<fast_meca>(m => { m.atk = false; m.setbool = "hit"; }));
        a.AddStateBehaviour("dead", Sm<check>());
        Add<info>(go, f => { f.see_txt = true; f.life = 12; f.Energie = bot ? 0 : 50; });
        Add<Basic_anim>(go, b =>
        {
            b.bot = bot;
            b.max_speed = new Vector3(0, bot ? 2 : 6, 5);
            b.stat.life = b.stat.max_life = 20;
            b.end_if_player = !bot;
            if (bot) { b.bot_action.auto_target = easy.Tagg.Player; b.bot_action.zone_aggro = 1.5f; b.bot_action.bot_time = new Vector2(1, 2); b.bot_action.bot_trigger = new[] { "atk" }; }
        });
        if (bot) Add<NavMeshAgent>(go);
        Add<sword>(Go("sword", new Vector3(0, 1, 0.8f), go));
        Go("slash", go).SetActive(false);
        if (!bot)
        {
            Gun(Go("gun", new Vector3(0, 1.2f, 0.5f), go), 1).homming = true;
            Add<Use>(Go("dead", go), u => u.finish = true);
        }
        return go;
    }

    /// <summary>A gun as the weapon prefabs hold it: gWeapon firing its gMissile prefab from shoot_pos.</summary>
    static gWeapon Gun(GameObject go, int atk)
    {
        GameObject missile = Host.CreatePrefab("missile");
        Add<SphereCollider>(missile, c => { c.isTrigger = true; c.radius = 0.3f; });
        Add<Rigidbody>(missile, r => r.isKinematic = true);
        Add<gMissile>(missile);
        GameObject muzzle = Go("shoot_pos", go);
        return Add<gWeapon>(go, w => { w.shoot_pos = muzzle; w.missile = missile; w.atk = atk; w.fireRate = 0.3f; });
    }

    /// <summary>A StateMachineBehaviour as the controller asset holds it.</summary>
    static T Sm<T>(Action<T> set = null) where T : StateMachineBehaviour
    {
        T b = ScriptableObject.CreateInstance<T>();
        Fill(b);
        set?.Invoke(b);
        return b;
    }
}
