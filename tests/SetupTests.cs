/*
 * Presses the Setup scene's buttons and checks the objects each one moves, renames, creates or
 * removes. It then reads the generated vertex meshes of two Text objects: one bent onto a cylinder
 * and one with an outline.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SetupTests
{
    /// <summary>
    /// Compares positions within a distance of 1e-4 and prints both vectors on failure.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 1e-4f, expected + " != " + actual);

    [Fact]
    public void Buttons_run_the_setup_tools()
    {
        Driver d = Game.Start("Setup");
        d.Do("click All");
        Transform truck = GameObject.Find("Truck").transform, fl = truck.Find("suspensionFL");
        // After "All", the truck's front-left suspension sits at this point and carries the
        // Truck_FL tire model under its rim.
        Near(new Vector3(-0.8f, 0.8f, 1.2f), fl.position);   // the body's wheel node, body raised by vv
        Assert.Equal("Truck_FL", fl.Find("wheel/rim/tire").GetChild(0).name);
        Assert.NotNull(GameObject.Find("Van"));
        d.Do("click Tools");
        Assert.Equal("Shelf", GameObject.Find("Cup").transform.parent.name);
        Near(new Vector3(-5, 0, 0), GameObject.Find("Rock").transform.position);
        Assert.NotNull(GameObject.Find("Deco0"));
        Assert.Null(GameObject.Find("Deco1"));
        Assert.Null(GameObject.Find("Flag").transform.parent);
        Assert.Null(GameObject.Find("Sign"));
        Assert.NotNull(GameObject.Find("SetupFast"));
        Near(Vector3.zero, GameObject.Find("Panel").transform.position);
        Assert.Equal("99", GameObject.Find("Score").GetComponent<TextMesh>().text);
        Assert.True(GameObject.Find("River").GetComponent<Renderer>().material.mainTextureOffset.y > 0);
        d.Do("click Sfx");
        TextMesh hit = GameObject.Find("hit(Clone)").GetComponent<TextMesh>();
        // Compares the text and the font size in one tuple.
        Assert.Equal(("-42", 40), (hit.text, hit.fontSize));
        d.Do("click Override");
        var aoc = (AnimatorOverrideController)GameObject.Find("Hero").GetComponent<Animator>().runtimeAnimatorController;
        Assert.Equal(("Base", "dance"), (aoc.runtimeAnimatorController.name, aoc["idle"].name));
        Assert.Equal("TrueTarget", GameObject.Find("txt_console").GetComponent<Text>().text);
    }

    [Fact]
    public void Cylinder_puts_each_vertex_on_its_radius_at_angle_x_over_r_and_the_outline_adds_four_moved_copies()
    {
        Game.Start("Setup");
        var bent = new VertexHelper(GameObject.Find("txt_cylinder").GetComponent<Text>().mesh);
        UIVertex v = new UIVertex();
        bent.PopulateUIVertex(ref v, 0);   // "Village": 7 quads, the first vertex at x = -35
        // Worked case: x = -35 and r = 20 give an angle of -1.75 rad, so the vertex lies near
        // (-19.68, 0, 3.56).
        Near(new Vector3(20 * Mathf.Sin(-35 / 20f), 0, -20 * Mathf.Cos(-35 / 20f)), v.position);
        for (int i = 0; i < bent.currentVertCount; i++)
        {
            bent.PopulateUIVertex(ref v, i);
            // Every vertex keeps radius 20 in the xz plane to three decimals, whatever its angle.
            Assert.Equal(20f, new Vector2(v.position.x, v.position.z).magnitude, 3);
        }
        var outline = new VertexHelper(GameObject.Find("txt_outline").GetComponent<Text>().mesh);
        // The outlined mesh has five times 42 vertices: the original set plus four moved copies.
        Assert.Equal(5 * 42, outline.currentVertCount);
        outline.PopulateUIVertex(ref v, 0);
        Near(new Vector3(-34, -1, 0), v.position);
    }
}
