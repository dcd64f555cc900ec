/*
 * Checks the Customize scene: slider and button clicks must change the hero's blend shapes, mask
 * and material, and GameManager.me must store the same choices.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CustomizeTests
{
    [Fact]
    public void Sliders_mask_and_colour_buttons_change_the_look_and_GameManager_keeps_it()
    {
        Driver d = Game.Start("Customize");
        ChangeLook look = ChangeLook.me;
        Assert.Equal("RightHand", look.gotmask.transform.parent.name);   // Ikobj on the animator's bone
        d.Do("click 1");
        Assert.Equal(50, look.skin.GetBlendShapeWeight(1));
        Assert.Equal(50, GameManager.me.custom_skin[1]);
        d.Do("click Next_mask");
        Assert.Equal("Mask1(Clone)", GameObject.Find("Hero/Head").transform.GetChild(0).name);
        Assert.Equal(1, GameManager.me.inweapon);
        d.Do("click Color");
        Assert.Equal("Blue", look.skin.material.name);
        Assert.Equal(1, GameManager.me.inperso);
        d.Do("wait 1");   // easy clears its start-up info at 1 s
        d.Do("click Weigh");
        Assert.Equal("Weight60", easy.me.info);
    }

    [Fact]
    public void A_slider_per_blend_shape_but_the_last_sets_only_its_shape_and_weight_stays_within_100()
    {
        Driver d = Game.Start("Customize");
        Transform root = GameObject.Find("Sliders").transform;
        // Each slider is named by its shape index, and its label gives the shape's name.
        Assert.Equal(new[] { "0 Height", "1 Fat", "2 Belly" },
            Enumerable.Range(0, root.childCount).Select(i => root.GetChild(i).name + " " + root.GetChild(i).GetComponentInChildren<Text>().text));
        d.Do("click 2");
        SkinnedMeshRenderer skin = ChangeLook.me.skin;
        Assert.Equal(new[] { 0f, 0f, 50f }, new[] { skin.GetBlendShapeWeight(0), skin.GetBlendShapeWeight(1), skin.GetBlendShapeWeight(2) });
        for (int i = 0; i < 6; i++) d.Do("click Fatter");   // weight +10 on shapes 1 and 2
        // Six clicks add 60 to each shape: shape 1 goes from 0 to 60, and shape 2 from 50 to 110,
        // held at 100.
        Assert.Equal(new[] { 60f, 100f }, new[] { skin.GetBlendShapeWeight(1), skin.GetBlendShapeWeight(2) });
        GameManager.me.money = 0;                           // a free button still works with no money
        d.Do("wait 0.1");
        // With money at 0 the click still adds 10, taking shape 1 from 60 to 70.
        d.Do("click Fatter");
        Assert.Equal(70f, skin.GetBlendShapeWeight(1));
    }
}
