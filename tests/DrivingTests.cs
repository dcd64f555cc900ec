/*
 * Drives the Parking and Highway scenes with axis input, waits and direct moves of the car. It
 * then checks the win and end flags on easy.me, the end text and GameManager's life.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DrivingTests
{
    /// <summary>
    /// Text of the fin_score label on the end screen.
    /// </summary>
    static string EndText() => GameObject.Find("fin_score").GetComponent<Text>().text;

    [Fact]
    public void Parking_get_out_turn_the_camera_get_in_and_park_to_win()
    {
        Driver d = Game.Start("Parking");
        d.Do("click bt_out");
        GameObject hero = GameObject.Find("Hero");
        // Getting out puts the hero at the door and switches the main camera to cam_player.
        Assert.Equal(GameObject.Find("door").transform.position, hero.transform.position);
        Assert.Equal("cam_player", Camera.main.name);
        d.Do("key LeftArrow");
        // LeftArrow places the camera at an offset of (-15, 3, 0) from the hero.
        Assert.Equal(hero.transform.position + new Vector3(-15, 3, 0), Camera.main.transform.position);
        // A second bt_out click gets back in: the hero is hidden and Main Camera is the main
        // camera again.
        d.Do("click bt_out");
        Assert.False(hero.activeSelf);
        Assert.Equal("Main Camera", Camera.main.name);

        // The test expects 1.25 s of full throttle and then 2 s of coasting to end in the slot
        // with a win.
        d.Do("axis Vertical 1");
        d.Do("wait 1.25");
        d.Do("axis Vertical 0");
        d.Do("wait 2");
        Assert.True(easy.me.youwin);
        Assert.StartsWith("You Win", EndText());
    }

    [Fact]
    public void Parking_needs_both_ends_in_and_a_car_slower_than_1_5()
    {
        Driver d = Game.Start("Parking");
        GameObject car = GameObject.Find("Car");
        Parking slot = Object.FindObjectOfType<Parking>();
        // At z 16.5 only the front end is inside the slot.
        car.transform.position = new Vector3(0, 1, 16.5f);
        d.Do("wait 0.3");
        Assert.True(slot.front && !slot.back);
        Assert.False(easy.me.isfinish);

        // At speed 2, above the 1.5 limit, having both ends inside is not enough.
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 2);
        d.Do("wait 1.5");
        Assert.True(slot.front && slot.back);
        Assert.False(easy.me.isfinish);

        // Slowed to 1, the car wins within the next 0.1 s.
        car.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 1);
        d.Do("wait 0.1");
        Assert.True(easy.me.youwin && easy.me.isfinish);
    }

    [Fact]
    public void Highway_coins_score_traffic_costs_life_and_explodes_and_the_car_crashes()
    {
        Driver d = Game.Start("Highway");
        GameObject traffic = GameObject.Find("Traffic0");
        Assert.Equal(400, GameManager.me.life);
        d.Do("axis Vertical 1");
        d.Do("wait 1.5");
        // 1.5 s of driving must score between 150 and 1800 points.
        Assert.InRange(easy.me.score, 150, 1800);
        Assert.InRange(GameObject.Find("Arrow").transform.position.z - GameObject.Find("Car").transform.position.z, -0.5f, 0.5f);
        d.Do("wait 2");
        // Traffic hits take between 5 and 27 (3 × 9) of the 400 life.
        Assert.InRange(GameManager.me.life, 400 - 3 * 9, 400 - 5);
        Assert.True(traffic.GetComponent<autorouteracer>().hit);
        Assert.True(traffic.GetComponent<Obj_Explo>().life < 0);
        Assert.NotNull(GameObject.Find("explosion(Clone)"));
        Assert.True(easy.me.isfinish);
        Assert.False(easy.me.youwin);
        d.Do("wait 3");
        // 3 s after the crash, the hit traffic car is past z 50.
        Assert.True(traffic.transform.position.z > 50);
    }

    [Fact]
    public void Traffic_ends_the_run_only_when_the_life_falls_below_zero()
    {
        Driver d = Game.Start("Highway");
        GameObject.Find("Car").GetComponent<Obj_Explo>().life = 50;
        GameManager.me.life = 30;
        d.Do("axis Vertical 1");
        d.Do("wait 3.5");
        // At worst 30 − 27 = 3 is left, still not below zero, so the run goes on.
        Assert.InRange(GameManager.me.life, 30 - 27, 30 - 5);
        Assert.False(easy.me.isfinish);

        GameManager.me.life = 4;
        // A traffic car 3 units ahead of the player's car must push the last 4 life below zero
        // within 0.5 s.
        GameObject.Find("Traffic1").transform.position = GameObject.Find("Car").transform.position + Vector3.forward * 3;
        d.Do("wait 0.5");
        Assert.True(GameManager.me.life < 0);
        Assert.True(easy.me.isfinish);
    }
}
