/*
 * Checks the level-selection scenes: the Menu grid tiles with lock, score and stars; the Map
 * scene's preselect groups; and the WorldMap globe. The first test changes progress, saves it,
 * then restarts with keep: true to see the saved state drawn on tile 2.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests
{
    [Fact]
    public void Grid_shows_lock_score_and_stars_and_a_tile_loads_its_level()
    {
        Driver d = Game.Start("Menu");
        Menu_info two = GameObject.Find("2").GetComponent<Menu_info>();
        // Tile 2 starts locked (cadena active), and clicking it leaves the Menu scene loaded.
        Assert.True(two.cadena.activeSelf);
        d.Do("click 2");
        Assert.Equal("Menu", Application.loadedLevelName);
        // After key H and a star count of 3 on level 2 are saved, the restart shows tile 2
        // unlocked with score 10 and three stars, and clicking it loads Level1 with inlevel 2.
        d.Do("key H");
        GameManager.me.lvl_star[2] = 3;
        d.Do("click Save");
        d.Do("wait 1");

        d = Game.Start("Menu", keep: true);
        two = GameObject.Find("2").GetComponent<Menu_info>();
        Assert.False(two.cadena.activeSelf);
        Assert.Equal("10", two.txt_score.text);
        Assert.Equal(3, two.group.count);
        d.Do("click 2");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Equal(2, GameManager.me.inlevel);
    }

    [Fact]
    public void Preselect_tiles_regroup_on_the_pressed_group()
    {
        Driver d = Game.Start("Map");
        Assert.Equal("10", GameObject.Find("2").GetComponent<Menu_info>().txt_level.text);
        d.Do("click 3");
        // Pressing group 3 clears the preselect flag and swaps tile 10 for tile 30.
        Assert.False(Menu.me.menu_pre_select_level);
        Assert.NotNull(GameObject.Find("30"));
        Assert.Null(GameObject.Find("10"));
    }

    [Fact]
    public void Globe_moves_between_countries_and_START_loads_Level1()
    {
        Driver d = Game.Start("WorldMap");
        pays_camera cam = Object.FindObjectOfType<pays_camera>();
        int before = cam.select;
        d.Do("hold droite");
        d.Do("release droite");
        // (before + 6) % 5 equals (before + 1) % 5: one step right, wrapping over five countries,
        // so 4 becomes 0.
        Assert.Equal((before + 6) % 5, cam.select);
        Assert.Equal(cam.lvl[cam.select].name, GameObject.Find("txt_city").GetComponent<Text>().text);
        Assert.Equal(cam.selection.name, GameObject.Find("txt_pays").GetComponent<Text>().text);
        Assert.Equal("fake_flag", cam.flag.sprite.name);
        Assert.Equal("Best: 0", cam.BestScore.text);
        int city = cam.select;
        d.Do("hold START");
        Assert.Equal("Level1", Application.loadedLevelName);
        Assert.Equal(city, GameManager.me.inlevel);
    }
}
