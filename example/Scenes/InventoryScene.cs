// The Inventory scene: the inventory window (shop, bag, equipment), the loot that Generation makes, and the loot
// pickups that instance_Random scatters on the level's ZONE.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The card prefab: a rarity-coloured back, the loot's icon, name, stats and price.</summary>
    static GameObject CardPrefab()
    {
        GameObject card = Host.CreatePrefab("card");
        Image back = Add<Image>(card), icon = Add<Image>(Go("icon", card));
        Text name = Label("name", card), atk = Label("atk", card), def = Label("def", card), mtk = Label("mtk", card), pri = Label("pri", card);
        Add<CanvasGroup>(card);
        Add<LayoutElement>(card);
        Add<Item>(card, i => { i.imgback = back; i.img = icon; i.txtname = name; i.txtatk = atk; i.txtdef = def; i.txtmtk = mtk; i.txtpri = pri; });
        return card;
    }

    /// <summary>A loot pickup: PlayerLoot, its Use, and what the touch picks and the player sees.</summary>
    static GameObject PickupPrefab()
    {
        GameObject p = Host.CreatePrefab("pickup");
        Add<SpriteRenderer>(p);
        Add<BoxCollider>(p);
        Use use = Add<Use>(p, u => u.onhit_by_player = true);
        Add<PlayerLoot>(p, l => { l.use = use; l.speed = 1; });
        return p;
    }

    /// <summary>The inventory window (shop, bag, equipment) under canvas, the loot that Generation makes, and invo.</summary>
    static invo Bag(GameObject canvas)
    {
        GameObject window = Go("inventaire", canvas);
        GameObject shop = Go("shop", window), hand = Go("zone_hand", window), stuff = Go("zone_stuff", window);
        Add<DropZone>(shop, z => z.shop = true); Add<DropZone>(hand); Add<DropZone>(stuff);
        HelpLabel("txt_money", window, Txt_Help_gui.Do.Money);
        HelpLabel("txt_atk", window, Txt_Help_gui.Do.ggatk);
        HelpLabel("txt_def", window, Txt_Help_gui.Do.ggdef);
        HelpLabel("txt_mtk", window, Txt_Help_gui.Do.ggmatk);
        Text info = Label("txt_info", window);
        window.SetActive(false);

        GameObject loot = Host.CreatePrefab("loot");
        Add<Loot>(loot);
        Lexic.NameGenerator names = Add<Lexic.NameGenerator>(Go("NameGenerator"));
        Add<Generation>(Go("Generation"), g =>
        {
            g.obj = loot; g.usename = true; g.Ilevel = 5;
            g.spr = Enumerable.Range(0, 3).Select(i => new Sprite { name = "icon" + i }).ToList();
            g.lvl = new[] { invo.rare.common, invo.rare.uncommon, invo.rare.rare, invo.rare.epic, invo.rare.legendary };
            g.namegen = Enumerable.Repeat(names, 5).ToArray();
            g.base_agi = 5; g.base_def = 3; g.base_str = 2;
            g.boost_agi = g.boost_def = g.boost_str = true;
        });
        return Add<invo>(Go("invo"), i =>
        {
            i.son_sell = Sound("son_sell", i.gameObject); i.inventaire = window; i.zone_shop = shop; i.zone_hand = hand; i.zone_stuff = stuff;
            i.card = CardPrefab(); i.shop_count = 4; i.txt_info = info;
        });
    }

    /// <summary>The bag inside a level, in its own canvas: Bag (in easy's menu_player) opens it and turns on its camera
    /// while outgame turns the level's off, Back returns to the game, Quit ends the level through the bag.</summary>
    static void BagButtons(easy e)
    {
        GameObject canvas = Go("Canvas_bag");
        Add<Canvas>(canvas);
        GameObject window = Bag(canvas).inventaire;
        GameObject cam = Camera(new Vector3(0, 0, -10));
        cam.name = "BagCam";
        cam.SetActive(false);
        CallButton("Bag", e.menu_player, e.outgame).onClick.AddListener(() => cam.SetActive(true));
        CallButton("Back", window, e.regame).onClick.AddListener(() => { window.SetActive(false); cam.SetActive(false); });
        CallButton("Quit", window, e.invo_quit);
    }

    [Scene("Inventory")]
    static void InventoryScene()
    {
        Add<CheckGameManager>(Go("CheckGameManager"));
        Camera(new Vector3(0, 0, -10));
        Bag(Go("Canvas"));
        Add<StartInvo>(Go("StartInvo"));

        Add<easy>(Go("easy"));
        Add<PolygonCollider2D>(Go("ZONE"));
        Go("respawn", Vector3.zero, null, "Respawn");
        Add<instance_Random>(Go("loot_spawn"), r => { r.ByIlvl = true; r.obj = new[] { PickupPrefab() }; });
    }
}
