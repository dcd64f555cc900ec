// The duel scene: the hero faces a cowboy (easy's bot_cow) under the duel camera (cam_player); the Shoot button
// (bouton_shoot) is the hero's shot, the cowboy's Use is his shot 3 s after the start; a won duel drops a loot in the bag.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    [Scene("Duel")]
    static void DuelScene()
    {
        Arena();
        GameObject duelCam = Go("DuelCam", new Vector3(3, 2, 3));
        Add<UnityEngine.Camera>(duelCam);
        GameObject cowboy = Go("Cowboy", new Vector3(0, 0, 8));
        Animator a = Add<Animator>(cowboy);
        foreach (string s in new[] { "idle", "hit", "dead" }) a.AddState(s);

        GameObject hud = Go("HUD");
        Add<Canvas>(hud);
        foreach (string d in new[] { "score", "Money", "info" })
            HelpLabel(d, hud, Parse<Txt_Help_gui.Do>(d));
        Button shoot = CallButton("Shoot", hud);
        Add<ETCButton>(shoot.gameObject);
        easy duel = Add<easy>(Go("easy"), e =>
        {
            e.create_player = true;
            e.inpot = new List<easy.control> { new easy.control(), new easy.control() };
            e.shoot_ready = true;
            e.bot_cow = cowboy;
            e.cam_player = duelCam;
            e.bouton_shoot = shoot.gameObject;
            e.menu_player = hud;
        });
        shoot.onClick.AddListener(duel.player_shoot);
        Add<Use>(cowboy, u => { u.auto_start = true; u.after = 3; u.send_Obj = duel.gameObject; u.send = "after_shoot"; });
        BagButtons(duel);
    }
}
