/*
 * Drives the Sport scene through Driver text commands and checks the shared singletons sport.me
 * and easy.me afterwards: kickoff control, pass and shoot, the match timer, goal scoring and the
 * out reset. Each test starts its own scene with Game.Start before any GameObject.Find, since
 * players, goals and spots are looked up by name.
 */
using UnityEngine;
using Xunit;

public class SportTests
{
    /// <summary>
    /// GameObject.Find returns null for an unknown name, so a misspelt player throws here rather
    /// than failing an assert.
    /// </summary>
    static Basic_anim Player(string name) => GameObject.Find(name).GetComponent<Basic_anim>();

    [Fact]
    public void Kickoff_pass_and_shoot_send_the_ball_and_the_match_ends_after_45_s()
    {
        Driver d = Game.Start("Sport");
        // A fixed seed makes Unity's random choices repeat from run to run.
        Random.InitState(1);
        Basic_anim me = Player("Player"), mate = Player("Mate");
        d.Do("axis Horizontal 1");
        d.Do("wait 1.4");
        Assert.Same(me, sport.me.controler);
        d.Do("axis Horizontal 0");
        d.Do("hold pass");
        Assert.Null(sport.me.controler);
        // A dot product above 0.99 means the hero faces within about 8 degrees of the mate.
        Assert.True(Vector3.Dot(me.transform.forward, (mate.transform.position - me.transform.position).normalized) > 0.99f);
        Assert.NotEqual(Vector3.zero, sport.me.ball.rig.velocity);
        d.Do("release pass");
        d.Do("wait 0.3");
        Assert.Same(me, sport.me.controler);
        d.Do("hold shoot");
        Assert.Null(sport.me.controler);
        // Precision 1 rounds both values to one decimal, so x must be between 2.95 and 3.05.
        Assert.Equal(3f, sport.me.ball.rig.velocity.x, 1);
        d.Do("release shoot");
        // Earlier waits were 1.4 and 0.3 s, so the clock reaches about 42.7 s here, still short of
        // 45; two more seconds pass it.
        d.Do("wait 41");
        Assert.False(easy.me.isfinish);
        d.Do("wait 2");
        Assert.True(easy.me.isfinish);
        Assert.NotNull(Object.FindObjectOfType<Ending>());
    }

    [Fact]
    public void A_goal_scores_for_the_team_of_its_name_unless_held_far_from_the_middle()
    {
        Driver d = Game.Start("Sport");
        d.Do("wait 1.5");
        Ballon ball = sport.me.ball;
        Basic_anim me = Player("Player"), bot = Player("Bot1");
        // The hero starts away from the middle so its move to (-1.2, 0, 0) after the goal shows.
        me.transform.position = new Vector3(3, 0, 3);
        // Clearing follow detaches the ball from any holder before it is dropped on the goal.
        ball.follow = null;
        ball.transform.position = GameObject.Find("Team1").transform.position;
        d.Do("wait 0.1");
        Assert.Equal(1, sport.me.equip[0].score);
        Assert.Equal(0, sport.me.equip[1].score);
        Assert.True(ball.Image_But.activeSelf);
        Assert.Contains("[Canvas/Score1] 1", Game.Log);
        // After a goal the hero is reset and the ball is lifted above y 10.
        Assert.True(Vector3.Distance(new Vector3(-1.2f, 0, 0), me.transform.position) < 0.01f);
        Assert.True(ball.transform.position.y > 10);

        d.Do("wait 2");
        ball.follow = null;
        ball.transform.position = GameObject.Find("Team2").transform.position;
        d.Do("wait 0.1");
        Assert.Equal(1, sport.me.equip[1].score);

        d.Do("wait 2");
        // The bot at x -5 carries the ball into Team2, and the score must stay at 1.
        bot.transform.position = new Vector3(-5, 0, 3);
        ball.follow = bot.gameObject;
        ball.transform.position = GameObject.Find("Team2").transform.position;
        d.Do("wait 0.1");
        Assert.Equal(1, sport.me.equip[1].score);
    }

    [Fact]
    public void An_out_puts_every_player_back_on_its_spot_and_frees_them_after_1_5_s()
    {
        Driver d = Game.Start("Sport");
        d.Do("axis Horizontal 1");
        d.Do("wait 2");
        Basic_anim me = Player("Player");
        Assert.True(me.transform.position.x > 0);
        sport.me.ball.transform.position = GameObject.Find("OutN").transform.position;
        d.Do("wait 0.1");
        string[] names = { "Player", "Mate", "Bot1", "Bot2" };
        // The pos spots follow the names array by index: pos0 is Player and pos3 is Bot2.
        for (int i = 0; i < 4; i++)
            Assert.True(Vector3.Distance(GameObject.Find("pos" + i).transform.position, Player(names[i]).transform.position) < 0.2f);
        Assert.False(me.can_move);
        // An out changes neither team's score.
        Assert.Equal(0, sport.me.equip[0].score + sport.me.equip[1].score);
        d.Do("wait 1.5");
        Assert.True(me.can_move);
    }
}
