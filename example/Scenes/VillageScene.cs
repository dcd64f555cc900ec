// The Village scene: two patients roaming between Respawn points, a care station (Use, tag Bonus1), a crafting house.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    [Scene("Village")]
    static void VillageScene()
    {
        Add<CheckGameManager>(Go("CheckGameManager"));
        Camera(new Vector3(0, 1, -10));
        GameObject canvas = Go("Canvas");
        Add<Canvas>(canvas);
        // The preview object is parked far below the scene, at y = -50.
        Add<easy>(Go("easy"), e => { e.objend = Go("preview", new Vector3(0, -50, 0)); e.boss = Go("boss"); });
        // Two Respawn-tagged points, at x = -6 and x = 6.
        Go("Respawn", new Vector3(-6, 0, 3), null, "Respawn");
        Go("Respawn", new Vector3(6, 0, 3), null, "Respawn");

        GameObject care = Go("Care", new Vector3(0, 0, 6), null, "Bonus1");
        Add<BoxCollider>(care, c => { c.isTrigger = true; c.size = new Vector3(2, 2, 2); });
        // The care station's Use holds the bonus, the message to send and the info text.
        Add<Use>(care, u => { u.bonus.perso_atk = 20; u.send = "animend"; u.info = "Cared"; });
        for (int i = 0; i < 2; i++)
        {
            int n = i;
            // With x = 6 * i - 3, the patients stand at x = -3 and x = 3.
            GameObject p = Go("Patient" + i, new Vector3(6 * i - 3, 0, 0));
            Add<Animator>(p);
            Add<Rigidbody>(p, r => r.isKinematic = true);
            Add<BoxCollider>(p, c => { c.center = Vector3.up; c.size = new Vector3(1, 2, 1); });
            // iam is 0 for the first patient and 1 for the second.
            Patient pa = Add<Patient>(p, x => x.iam = n);
            // pa is declared inside the loop, so each button calls ordre(1) on its own patient.
            CallButton("Care" + i, canvas, () => pa.ordre(1));
        }

        GameObject house = Go("House", new Vector3(0, 4, 12), null, "GameController");
        Add<BoxCollider>(house, c => c.size = new Vector3(4, 4, 4));
        // The house crafts only the "unit" prefab.
        Add<batiement>(house, b => { b.craft_random = new[] { Host.CreatePrefab("unit") }; b.cost = 40; b.canhit = true; b.Craft_Time = new Vector2(2, 3); });
        Add<SetupVillage>(Go("SetupVillage"), s => s.ready = true);

        HelpLabel("txt_gemme", canvas, Txt_Help_gui.Do.Gemme);
        HelpLabel("txt_name", canvas, Txt_Help_gui.Do.name_perso);
        HelpLabel("txt_atk", canvas, Txt_Help_gui.Do.perso_atk);
        HelpLabel("txt_mood", canvas, Txt_Help_gui.Do.Gminfo);
        HelpLabel("txt_info", canvas, Txt_Help_gui.Do.info);
    }
}
