// The Menu scene, as the Unity project holds it.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{

    /// <summary>The level button that Menu.create_menu clones: a bouton calling GolevelNumber, Menu_info, lock and stars.</summary>
    static GameObject LevelButtonPrefab()
    {
        GameObject bt = Host.CreatePrefab("bt_level");
        Add<RectTransform>(bt);
        Add<Image>(bt);
        bouton b = Add<bouton>(bt, x => { x.doo = bouton.Do.GolevelNumber; x.by = bouton.Make.intt; });
        GameObject cadena = Go("cadena", bt);
        Text score = Label("txt_score", bt), level = Label("txt_level", bt);
        GameObject stars = Go("stars", bt);
        for (int i = 0; i < 3; i++) Add<Image>(Go("star" + i, stars));
        GroupUi group = Add<GroupUi>(stars, g => g.doo = GroupUi.Do.nothing);
        Add<Menu_info>(bt, m => { m.cadena = cadena; m.txt_score = score; m.txt_level = level; m.bouto = b; m.group = group; });
        return bt;
    }

    [Scene("Menu")]
    static void MenuScene()
    {
        Add<CheckGameManager>(Go("CheckGameManager"));
        Camera(new Vector3(0, 1, -10));
        GameObject canvas = Go("Canvas");
        Add<Canvas>(canvas);
        GameObject map = Go("Map");
        GameObject pose = Go("pose", new Vector3(0, 0, 5));

        Bouton("Gauche", canvas, bouton.Do.Gauche);
        Bouton("Droite", canvas, bouton.Do.Droite);
        GameObject buy = Bouton("Buy", canvas, bouton.Do.Buy).gameObject;
        GameObject start = Go("Start", canvas);
        GameObject inapp = Bouton("BuyInapp", canvas, bouton.Do.BuyInapp).gameObject;
        Bouton("Buy_all", canvas, bouton.Do.Buy_all);
        foreach (Menu.Boost_type t in new[] { Menu.Boost_type.atk, Menu.Boost_type.def, Menu.Boost_type.speed, Menu.Boost_type.nitro })
            Bouton("Boost_" + t, canvas, bouton.Do.Boost, bouton.Make.boost).Boost_type = t;

        Label("txt_money", canvas).gameObject.AddComponent<Txt_Help_gui>().doo = Txt_Help_gui.Do.Money;
        Label("txt_gemme", canvas).gameObject.AddComponent<Txt_Help_gui>().doo = Txt_Help_gui.Do.Gemme;
        Label("txt_cost", canvas).gameObject.AddComponent<Txt_Help_gui>().doo = Txt_Help_gui.Do.cost_car;
        Label("txt_name", canvas).gameObject.AddComponent<Txt_Help_gui>().doo = Txt_Help_gui.Do.name_car;
        Label("txt_speed", canvas).gameObject.AddComponent<Txt_Help_gui>().doo = Txt_Help_gui.Do.car_speed;
        Label("txt_nitro", canvas).gameObject.AddComponent<Txt_Help_gui>().doo = Txt_Help_gui.Do.car_nitro;
        Text loading = Label("txt_loading", canvas);

        Add<Menu>(Go("Menu"), m =>
        {
            m.buy_car = true; m.create_item = true; m.create_menu = true; m.AutoCount_Page = true;
            m.Create_lvl = LevelCount; m.Cost = 1000;
            m.obj_bouton = LevelButtonPrefab(); m.Map = map; m.pose = pose.transform;
            m.bt_buy = buy; m.bt_start = start; m.bt_inapp = inapp; m.txt_loading = loading;
            m.son_click = Sound("son_click", canvas); m.son_buy = Sound("son_buy", canvas); m.son_cant_buy = Sound("son_cant_buy", canvas);
        });
    }

    [Scene("Level1")]
    static void LevelPlaceholder()
    {
        Add<CheckGameManager>(Go("CheckGameManager"));
        Camera(new Vector3(0, 1, -10));
    }
}
