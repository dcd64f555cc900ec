// The football scene (sport, Ballon, Basic_anim players), as the Unity project holds it.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    [Scene("Sport")]
    static void SportScene()
    {
        Add<CheckGameManager>(Go("CheckGameManager"));
        // The camera sits at (0, 10, -10), tilted 45 degrees down toward the field's centre.
        Camera(new Vector3(0, 10, -10)).transform.eulerAngles = new Vector3(45, 0, 0);
        // The callback runs after Fill, which replaces a null serialized List field with an empty
        // list, so one control is appended.
        Add<easy>(Go("easy"), e => e.inpot.Add(new easy.control()));
        GameObject canvas = Go("Canvas");
        Add<Canvas>(canvas);
        Text score1 = Label("Score1", canvas, "0"), score2 = Label("Score2", canvas, "0");
        GameObject but = Go("But", canvas);
        Add<Image>(but);
        // The goal image starts hidden.
        but.SetActive(false);

        // The field is 16 by 10, with its top face at y = 0.
        Add<BoxCollider>(Go("Terrain", new Vector3(0, -0.5f, 0)), c => c.size = new Vector3(16, 1, 10));
        BoxCollider Zone(string name, string tag, float x, float z, Vector3 size) =>
            Add<BoxCollider>(Go(name, new Vector3(x, 0.5f, z), null, tag), c => { c.isTrigger = true; c.size = size; });
        // The goal triggers stand at x = ±6.25, just inside the east and west out zones at x = ±7.
        BoxCollider team1 = Zone("Team1", "but", 6.25f, 0, new Vector3(0.5f, 1, 3)), team2 = Zone("Team2", "but", -6.25f, 0, new Vector3(0.5f, 1, 3));
        // The north and south out zones run the full 16-unit length at z = ±4.5.
        Zone("OutN", "out", 0, 4.5f, new Vector3(16, 1, 1));
        Zone("OutS", "out", 0, -4.5f, new Vector3(16, 1, 1));
        Zone("OutE", "out", 7, 0, new Vector3(1, 1, 10));
        Zone("OutW", "out", -7, 0, new Vector3(1, 1, 10));

        Vector3[] spots = { new Vector3(-1.2f, 0, 0), new Vector3(-4, 0, 3), new Vector3(5, 0, 2.5f), new Vector3(5, 0, -2.5f) };
        string[] names = { "Player", "Mate", "Bot1", "Bot2" };
        // i / 2 gives the team: i = 0 and 1 are team 0, i = 2 and 3 are team 1. Only i = 0,
        // "Player", is not a bot. Team 0 spawns are tagged Respawn and team 1 spawns Finish.
        for (int i = 0; i < 4; i++)
        {
            Go("pos" + i, spots[i], null, i < 2 ? "Respawn" : "Finish");
            Footballer(names[i], i / 2, i > 0, spots[i]);
        }

        GameObject ball = Go("Ballon", new Vector3(0, 0.15f, 0));
        Add<SphereCollider>(ball, c => c.radius = 0.15f);
        Add<Rigidbody>(ball);
        Ballon ballon = Add<Ballon>(ball, b =>
        {
            // The goals are crossed: b1 is the Team2 collider and b2 is Team1, while T1 and T2
            // keep score1 and score2.
            b.b1 = team2; b.b2 = team1; b.T1 = score1; b.T2 = score2; b.Image_But = but;
            b.Son_Hit = Sound("son_hit", ball); b.Son_Goal = Sound("son_goal", ball); b.partile = Add<ParticleSystem>(ball);
            b.boost = 1; b.start_boost = 1.5f;
        });

        GameObject sp = Go("sport");
        Add<sport>(sp, s =>
        {
            // Each Team pairs a score label with the goal collider built beside it: score1 with
            // Team1, score2 with Team2.
            s.equip = new List<sport.Team> { Team(score1, team1), Team(score2, team2) };
            s.ball = ballon; s.Select = Go("Select"); s.SelectBall = Go("SelectBall");
            s.son_shoot = Sound("son_shoot", sp); s.son_but = Sound("son_but", sp);
        });
    }

    /// <summary>
    /// Team is not a component, so Fill is called directly to set its serialized nulls the way the
    /// inspector would.
    /// </summary>
    static sport.Team Team(Text score, Collider goal)
    {
        var t = new sport.Team { txt_score = score, goal = goal.transform };
        Fill(t);
        return t;
    }

    /// <summary>A player: controller, the foot trigger that takes the ball, animator, info and Basic_anim.</summary>
    static void Footballer(string name, int team, bool bot, Vector3 pos)
    {
        // Both team 0 players are tagged Player, Mate included. Team 1 is tagged GameController.
        GameObject p = Go(name, pos, null, team == 0 ? "Player" : "GameController");
        Add<CharacterController>(p, c => { c.radius = 0.3f; c.height = 1.5f; c.center = new Vector3(0, 0.75f, 0); });
        // The trigger radius is 0.6, twice the controller's 0.3, so it reaches past the body.
        Add<SphereCollider>(p, c => { c.isTrigger = true; c.radius = 0.6f; });
        Add<Animator>(p);
        Add<info>(p, i => { i.bot = bot; i.team = team; });
        Add<Basic_anim>(p, b => { b.team = team; b.bot = bot; b.max_speed = new Vector3(0, 2.5f, 0); });
    }
}
