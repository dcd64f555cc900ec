/*
 * Plays Level1 through the Driver and checks the end screen against GameManager's progress.
 * EndScore parses the last non-empty line of fin_score as the score, and ToGoal steers the hero
 * with the Vertical axis, then waits for the end screen. The tests cover a win, Retry, a loss by
 * Escape, a level index past the list, and a hero bought in the Shop scene that carries over
 * through keep: true.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Trailing empty lines are skipped. int.Parse throws if the last remaining line is not a
    /// number.
    /// </summary>
    static int EndScore() => int.Parse(GameObject.Find("fin_score").GetComponent<Text>().text.Split('\n').Last(l => l != ""));

    static void ToGoal(Driver d)
    {
        // The axis is released after one second; the callers then read fin_score after the 2.5 s
        // wait.
        d.Do("axis Vertical -1");   // the hero walks back into the Goal
        d.Do("wait 1");
        d.Do("axis Vertical 0");
        d.Do("wait 2.5");
    }

    [Fact]
    public void Reaching_the_goal_wins_pays_money_gems_best_and_a_star_saves_and_Menu_goes_back()
    {
        Driver d = Game.Start("Level1");
        int money = GameManager.me.money, gems = GameManager.me.gemme;
        ToGoal(d);
        int score = EndScore();
        Assert.StartsWith("You Win", GameObject.Find("fin_score").GetComponent<Text>().text);
        Assert.Equal(money + score, GameManager.me.money);
        // On the first level the gems grow by twice the score, for example a score of 50 adds 100
        // gems.
        Assert.Equal(gems + score * 2, GameManager.me.gemme);
        Assert.Equal(score, GameManager.me.lvl[0]);
        Assert.Equal(1, GameManager.me.lvl_star[0]);
        Assert.Equal(1, Object.FindObjectOfType<Ending>().GStar.count);
        // A win moves inlevel from 0 to 1, and ES2.Load below confirms the money was saved to the
        // temporary folder.
        Assert.Equal(1, GameManager.me.inlevel);
        Assert.Equal(GameManager.me.money, ES2.Load<int>("money"));
        d.Do("click Menu");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void Retry_after_a_win_replays_the_level_just_won()
    {
        Driver d = Game.Start("Level1");
        ToGoal(d);
        Assert.Equal(1, GameManager.me.inlevel);
        d.Do("click Retry");
        Assert.Equal("Level1", Application.loadedLevelName);
        // Retry replays the level just won, so inlevel goes back to 0.
        Assert.Equal(0, GameManager.me.inlevel);
    }

    [Fact]
    public void Escape_loses_keeps_the_level_and_Retry_replays_it()
    {
        Driver d = Game.Start("Level1");
        int money = GameManager.me.money;
        d.Do("key Escape");
        d.Do("wait 2.5");
        Assert.StartsWith("Good Game", GameObject.Find("fin_score").GetComponent<Text>().text);
        Assert.Equal(money + EndScore(), GameManager.me.money);
        Assert.Equal(0, GameManager.me.inlevel);
        Assert.Equal(0, GameManager.me.lvl_star[0]);
        d.Do("click Retry");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.False(easy.me.isfinish);
    }

    [Fact]
    public void Past_the_last_level_Ending_wraps_best_and_stars_and_gems_grow_with_the_level()
    {
        Driver d = Game.Start("Level1");
        int n = GameManager.me.lvl.Count;
        // inlevel is set beyond the n entries of lvl, yet the best score lands in lvl[1] and its
        // stars go from 2 to 3. With n = 3, inlevel is 4 and the gems grow by score × 6.
        GameManager.me.inlevel = n + 1;
        GameManager.me.lvl_star[1] = 2;
        int gems = GameManager.me.gemme;
        ToGoal(d);
        int score = EndScore();
        Assert.Equal(score, GameManager.me.lvl[1]);
        Assert.Equal(3, GameManager.me.lvl_star[1]);
        Assert.Equal(3, Object.FindObjectOfType<Ending>().GStar.count);   // the stars of the level played, not the next
        Assert.Equal(gems + score * (2 + n + 1), GameManager.me.gemme);
    }

    [Fact]
    public void The_hero_bought_in_the_Shop_plays_and_quitting_through_the_bag_stops_the_clock()
    {
        Driver d = Game.Start("Shop");
        d.Do("click Droite");
        d.Do("click Buy");
        d.Do("click Save");
        d.Do("wait 1");
        d = Game.Start("Level1", keep: true);
        Assert.Equal(7, easy.me.player.GetComponent<Basic_anim>().max_speed.y);   // hero1's speed, not car 0's hero
        d.Do("click Bag");
        Assert.True(invo.me.inventaire.activeSelf);
        d.Do("click Quit");
        // After Quit the timer value stays the same for a second, yet the level still finishes
        // within the next 14 s.
        float t = CountdownTimer.me.m_totalmiliseconds;
        d.Do("wait 1");
        Assert.Equal(t, CountdownTimer.me.m_totalmiliseconds);
        Assert.False(easy.me.isfinish);
        d.Do("wait 14");
        Assert.True(easy.me.isfinish);
    }
}
