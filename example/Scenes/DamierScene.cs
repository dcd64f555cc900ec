// The Damier scene (grid tactics), as the Unity project holds it.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    [Scene("Damier")]
    static void DamierScene()
    {
        GameObject shot = Host.CreatePrefab("shot");
        Add<mijump>(shot);
        GameObject Unit(string name, int life)
        {
            GameObject p = Host.CreatePrefab(name);
            Add<Animator>(p);
            Add<rpg>(p, r => { r.life = life; r.obj_shoot = new[] { shot }; });
            return p;
        }
        // The grid game's heroes: GameManager.perso holds its five rpg units.
        GameObject hero = Unit("rpg_hero", 50);
        GameManagerFor(g => g.perso = new List<GameManager.Stuff> {
            new GameManager.Stuff(2, 1, 2, 1000, 1, hero, "Knight", true), new GameManager.Stuff(3, 1, 1, 1000, 1, hero, "Archer", true),
            new GameManager.Stuff(1, 2, 2, 1000, 1, hero, "Guard", true), new GameManager.Stuff(2, 2, 1, 1000, 2, hero, "Mage", true),
            new GameManager.Stuff(3, 0, 1, 1000, 1, hero, "Rogue", true) });
        Add<CheckGameManager>(Go("CheckGameManager"));
        // Looking down on the tiles' tops (y = -0.5): tile (i, a) is on screen at (370 + 60i, 90 + 60a).
        Camera(new Vector3(4.5f, 9.8923f, 4.5f)).transform.rotation = Quaternion.Euler(90, 0, 0);
        Add<easy>(Go("easy"));
        GameObject canvas = Go("Canvas");
        Add<Canvas>(canvas);

        GameObject block = Host.CreatePrefab("block");
        Add<Block>(block);
        Add<BoxCollider>(block);
        Add<MeshRenderer>(block);
        GameObject text = Host.CreatePrefab("text_dmg");
        Add<TextMesh>(text);
        damier.Team Team(string txt, Color c) => new damier.Team { create = new List<Block>(), unit = new GameObject[0], inplay = new List<rpg>(), color = c, txt = Label(txt, canvas) };
        damier dam = Add<damier>(Go("damier"), d =>
        {
            d.x = 10; d.y = 10; d.block = block; d.parent = Go("board").transform; d.mat = new[] { new Material(), new Material() };
            d.obj_action = Host.CreatePrefab("obj_action"); d.text_dmg = text; d.obj_select = Go("obj_select");
            d.bot_Ia = Unit("rpg_bot", 10); d.layer_ground = 1;
            d.team = new List<damier.Team> { Team("txt_team0", new Color(0, 0, 1, 1)), Team("txt_team1", new Color(1, 0, 0, 1)) };
        });
        dam.Action();   // the board that the editor's Action button left in the scene
    }
}
