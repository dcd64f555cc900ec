// The Menu scene (cars and the level grid), its variants Map (the grid in pre-select mode), Shop (heroes) and Weapons,
// as the Unity project holds them.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{

    /// <summary>The level button that Menu.create_menu clones: a bouton calling GolevelNumber, Menu_info, lock and stars.</summary>
    static GameObject LevelButtonPrefab()
    {
        // Builds a fresh prefab on every call. Each child is created before the Menu_info callback
        // at 23 reads the locals that hold it, so the stars, lock and labels are in place when
        // they are handed over.
        GameObject bt = Host.CreatePrefab("bt_level");
        Add<RectTransform>(bt);
        Add<Image>(bt);
        // The callback runs after Fill, so doo and by overwrite any defaults Fill left. The button
        // is set to GolevelNumber, built with intt.
        bouton b = Add<bouton>(bt, x => { x.doo = bouton.Do.GolevelNumber; x.by = bouton.Make.intt; });
        GameObject cadena = Go("cadena", bt);
        Text score = Label("txt_score", bt), level = Label("txt_level", bt);
        GameObject stars = Go("stars", bt);
        // Three Image children named star0, star1 and star2 under the "stars" node.
        for (int i = 0; i < 3; i++) Add<Image>(Go("star" + i, stars));
        GroupUi group = Add<GroupUi>(stars, g => g.doo = GroupUi.Do.nothing);
        // Hands Menu_info its own lock object, both labels, the bouton and the star group. Any
        // child renamed above must still be wired here.
        Add<Menu_info>(bt, m => { m.cadena = cadena; m.txt_score = score; m.txt_level = level; m.bouto = b; m.group = group; });
        return bt;
    }

    /// <summary>
    /// Enum.Parse matches member names case-sensitively and throws ArgumentException on no match.
    /// For example, "perso_def" needs a member named exactly perso_def.
    /// </summary>
    static T Parse<T>(string s) => (T)Enum.Parse(typeof(T), s);

    /// <summary>A stat bar: a Slider whose fillRect is its Fill image, read by Slider_Help.</summary>
    static void StatSlider(string name, GameObject parent, string doo)
    {
        GameObject go = Go(name, parent);
        // The bar runs up to 10.
        Slider s = Add<Slider>(go, x => x.maxValue = 10);
        GameObject fill = Go("Fill", go);
        // fillRect is the RectTransform on the "Fill" child, so the slider resizes that child.
        s.fillRect = Add<RectTransform>(fill);
        Add<Image>(fill);
        // doo is parsed from the same kind_boost string as the label's. For example, Shop with atk
        // gives "perso_atk".
        Add<Slider_Help>(go, h => h.doo = Parse<Slider_Help.Do>(doo));
    }

    /// <summary>
    /// This one method is registered under four names. RegisterAll passes the requested name as
    /// scene because the method takes one parameter.
    /// </summary>
    [Scene("Menu", "Map", "Shop", "Weapons")]
    static void MenuScene(string scene)
    {
        // Shop maps to perso and Weapons to weapon; both Menu and Map map to car.
        string kind = scene == "Shop" ? "perso" : scene == "Weapons" ? "weapon" : "car";
        Add<CheckGameManager>(Go("CheckGameManager"));
        Camera(new Vector3(0, 1, -10));
        GameObject canvas = Go("Canvas");
        Add<Canvas>(canvas);
        // This Image is added with AddComponent directly, so Fill does not run on it.
        Add<SlashScreen>(Go("Splash", canvas)).gameObject.AddComponent<Image>();
        Add<Image_help>(Go("img_money", canvas), h => h.doo = Image_help.Do.Money).gameObject.AddComponent<Image>();
        GameObject map = Go("Map");
        GameObject pose = Go("pose", new Vector3(0, 0, 5));

        Bouton("Gauche", canvas, bouton.Do.Gauche);
        Bouton("Droite", canvas, bouton.Do.Droite);
        GameObject buy = Bouton("Buy", canvas, bouton.Do.Buy).gameObject;
        GameObject start = Go("Start", canvas);
        GameObject inapp = Bouton("BuyInapp", canvas, bouton.Do.BuyInapp).gameObject;
        Bouton("Buy_all", canvas, bouton.Do.Buy_all);
        // Makes a navigation button for each listed scene except the current one. Map and WorldMap
        // are never equal to scene here, so in Map all four are made.
        foreach (string s in new[] { "Menu", "Shop", "Weapons", "WorldMap" })
            if (s != scene) Bouton(s, canvas, bouton.Do.GoToThisLevel);
        // Weapons gets no boost buttons, boost labels or stat sliders.
        if (kind != "weapon")
            foreach (Menu.Boost_type t in new[] { Menu.Boost_type.atk, Menu.Boost_type.def, Menu.Boost_type.speed, Menu.Boost_type.nitro })
            {
                // Boost_type is set on the returned bouton, after Fill and the callback have run.
                Bouton("Boost_" + t, canvas, bouton.Do.Boost, bouton.Make.boost).Boost_type = t;
                HelpLabel("txt_" + t, canvas, Parse<Txt_Help_gui.Do>(kind + "_" + t));
                StatSlider("slider_" + t, canvas, kind + "_" + t);
            }

        HelpLabel("txt_money", canvas, Txt_Help_gui.Do.Money);
        HelpLabel("txt_gemme", canvas, Txt_Help_gui.Do.Gemme);
        HelpLabel("txt_gold_bonus", canvas, Txt_Help_gui.Do.gold_bonus);
        // Picks cost_car, cost_perso or cost_weapon by kind.
        HelpLabel("txt_cost", canvas, Parse<Txt_Help_gui.Do>("cost_" + kind));
        HelpLabel("txt_name", canvas, Parse<Txt_Help_gui.Do>("name_" + kind));
        Text loading = Label("txt_loading", canvas);

        Menu menu = Add<Menu>(Go("MenuManager"), m =>
        {
            // Exactly one of the three buy flags is true.
            m.buy_car = kind == "car"; m.buy_perso = kind == "perso"; m.buy_weapon = kind == "weapon";
            // The level grid is built only for the car kind (Menu and Map). Pre-select mode is on
            // only in Map.
            m.create_item = true; m.create_menu = kind == "car"; m.menu_pre_select_level = scene == "Map"; m.AutoCount_Page = true;
            m.Create_lvl = LevelCount; m.Cost = 1000;
            // Each scene build makes its own level-button prefab.
            m.obj_bouton = LevelButtonPrefab(); m.Map = map; m.pose = pose.transform;
            m.bt_buy = buy; m.bt_start = start; m.bt_inapp = inapp; m.txt_loading = loading;
            m.son_click = Sound("son_click", canvas); m.son_buy = Sound("son_buy", canvas); m.son_cant_buy = Sound("son_cant_buy", canvas);
        });
        // save_and_pub is bound after menu exists, so the listener targets this scene's Menu.
        CallButton("Save", canvas, menu.save_and_pub);
        // This button gets no listener; its Use is set to work on click.
        Add<Use>(CallButton("Sound_off", canvas).gameObject, u => { u.Onwork = Use.Work.OnClick; u.Musique = 2; });
    }
}
