// The Customize scene: a hero (ChangeLook) with a blend-shape body, head and hand bones; fast_button builds the sliders.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    [Scene("Customize")]
    static void CustomizeScene()
    {
        Add<CheckGameManager>(Go("CheckGameManager"));
        // This easy gets no control in inpot, unlike the arcade and driving scenes.
        Add<easy>(Go("easy"));
        GameObject canvas = Go("Canvas");
        Add<Canvas>(canvas);

        Mesh body = new Mesh();
        // The blend shapes are added in order, so Height, Fat, Belly and Nose are indices 0 to 3.
        // The same Mesh is used by the Body renderer and by ChangeLook.
        foreach (string s in new[] { "Height", "Fat", "Belly", "Nose" }) body.AddBlendShape(s);
        GameObject hero = Go("Hero");
        Add<SkinnedMeshRenderer>(Go("Body", hero), s => s.sharedMesh = body);
        GameObject head = Go("Head", new Vector3(0, 1.7f, 0), hero), hand = Go("RightHand", new Vector3(0.4f, 1, 0), hero);
        // The Animator maps Head and RightHand to these children, the bones that ChangeLook's head
        // and Ikpos refer to.
        Animator meca = Add<Animator>(hero, a => { a.SetBoneTransform(HumanBodyBones.Head, head.transform); a.SetBoneTransform(HumanBodyBones.RightHand, hand.transform); });
        ChangeLook look = Add<ChangeLook>(hero, c =>
        {
            c.mesh = body; c.meca = meca; c.head = head; c.inperso = true;
            c.Ikpos = HumanBodyBones.RightHand; c.Ikobj = Host.CreatePrefab("Sword");
            c.obj_mask = new[] { Host.CreatePrefab("Mask0"), Host.CreatePrefab("Mask1"), Host.CreatePrefab("Mask2") };
            c.mat = new[] { new Material { name = "Red" }, new Material { name = "Blue" }, new Material { name = "Green" } };
        });

        GameObject slider = Go("Slider", canvas);
        // maxValue 100, so the slider runs from 0 to 100.
        Slider slid = Add<Slider>(slider, s => s.maxValue = 100);
        Label("Label", slider);
        // The template is deactivated after its Label child is added, so only what fast_button
        // builds from it is visible.
        slider.SetActive(false);
        Add<fast_button>(Go("fast_button"), f =>
        {
            f.slid = slid; f.root = Go("Sliders", canvas);
            f.buymask = CallButton("No_mask", canvas); f.buycolor = CallButton("Color", canvas);
        });
        // Next_mask and Prev_mask call ChangeLook's mask methods on the hero directly.
        CallButton("Next_mask", canvas, look.change_mask);
        CallButton("Prev_mask", canvas, look.change_mask_moin);
        Add<Use>(CallButton("Fatter", canvas).gameObject, u => u.weight = 10);
        // Fatter's Use gets weight 10, and Weigh's Use gets SkinMe -2.
        Add<Use>(CallButton("Weigh", canvas).gameObject, u => u.SkinMe = -2);
        HelpLabel("txt_name", canvas, Txt_Help_gui.Do.name_perso);
        HelpLabel("txt_info", canvas, Txt_Help_gui.Do.info);
    }
}
