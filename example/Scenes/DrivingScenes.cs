// The driving scenes Parking and Highway, as the Unity project holds them: a car driven by the input, its level's easy.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The player's car: Basic_anim moves it through its CharacterController; Rigidbody and end colliders.</summary>
    static GameObject DrivenCar(Vector3 at)
    {
        // The car is tagged Player.
        GameObject car = Go("Car", at, null, "Player");
        // Gravity is off on the Rigidbody.
        Add<Rigidbody>(car, r => r.useGravity = false);
        Add<CharacterController>(car);
        Add<Animator>(car);
        Add<info>(car);
        Add<Basic_anim>(car);
        // The end colliders are children 1.5 units ahead and behind along z: for at = (0, 1, 0)
        // they sit at z = 1.5 and z = -1.5.
        Add<BoxCollider>(Go("frontcollider", at + Vector3.forward * 1.5f, car));
        Add<BoxCollider>(Go("rearcollider", at - Vector3.forward * 1.5f, car));
        return car;
    }

    /// <summary>
    /// The canvas must already exist, because the score label goes into it. The returned easy
    /// drives the car through iam with is_on set and one control.
    /// </summary>
    static easy DrivingEasy(GameObject car, GameObject canvas)
    {
        Add<CheckGameManager>(Go("CheckGameManager"));
        HelpLabel("txt_score", canvas, Txt_Help_gui.Do.score);
        return Add<easy>(Go("easy"), e => { e.iam = car; e.is_on = true; e.inpot.Add(new easy.control()); });
    }

    [Scene("Parking")]
    static void ParkingScene()
    {
        GameObject canvas = Go("Canvas");
        Add<Canvas>(canvas);
        GameObject car = DrivenCar(new Vector3(0, 1, 0));
        DrivingEasy(car, canvas);
        GameObject slot = Go("Parking", new Vector3(0, 1, 20));
        // The parking slot is a 2 × 2 × 5 trigger 20 units ahead of the car's start.
        Add<BoxCollider>(slot, b => { b.isTrigger = true; b.size = new Vector3(2, 2, 5); });
        Add<Parking>(slot);

        GameObject cam = Camera(new Vector3(0, 5, -10));
        Add<MyFuckingCam>(cam);
        GameObject hero = Go("Hero");
        GameObject camPlayer = Go("cam_player", new Vector3(0, 3, -10), null, "MainCamera");
        Add<UnityEngine.Camera>(camPlayer);
        // cam_player is tagged MainCamera, and its CameraController follows and rotates around the
        // hero with a height offset of 3.
        Add<CameraController>(camPlayer, c => { c.mainCharacter = hero; c.followPlayer = true; c.rotateCamera = true; c.manipulateRotation = true; c.offsetY = 3; });
        GameObject door = Go("door", new Vector3(2, 1, 0), car);
        Add<BoxCollider>(door, b => b.isTrigger = true);
        Button bt = CallButton("bt_out", canvas);
        // The door starts ready and in the car. Its Obj_Set_Active lists the hero and both
        // cameras, and its obj is the bt_out button.
        check_if_can_out c = Add<check_if_can_out>(door, d => { d.ready = true; d.incar = true; d.obj = bt.gameObject; d.player = hero; d.Obj_Set_Active = new[] { hero, cam, camPlayer }; });
        // The listener is added only after the component exists, because the button had to be made
        // first to fill d.obj.
        bt.onClick.AddListener(c.bouton);
        // The hero and cam_player are deactivated last, after everything has referenced them;
        // while inactive, the driver's name lookups cannot find them.
        hero.SetActive(false);
        camPlayer.SetActive(false);
    }

    [Scene("Highway")]
    static void HighwayScene()
    {
        GameObject canvas = Go("Canvas");
        Add<Canvas>(canvas);
        HelpLabel("txt_life", canvas, Txt_Help_gui.Do.GmLife);
        GameObject car = DrivenCar(new Vector3(0, 1, 0));
        // The player's Obj_Explo has life 1, while each traffic car's Obj_Explo has life 0.
        Add<Obj_Explo>(car, o => { o.player = true; o.life = 1; });
        Add<hit>(car);
        GameObject explosion = Host.CreatePrefab("explosion");
        Add<ParticleSystem>(explosion);
        easy e = DrivingEasy(car, canvas);
        // These fields are set after DrivingEasy returns, outside Add's initializer.
        e.explosion = explosion; e.Cam_Speed = 10;

        for (int i = 0; i < 2; i++)
        {
            // The traffic cars are placed at x = 0 and 4, z = 60 and 100, and turned 180° about y
            // to face back toward the car.
            GameObject t = Go("Traffic" + i, new Vector3(i * 4, 1, 60 + i * 40));
            t.transform.rotation = Quaternion.Euler(0, 180, 0);
            Add<Rigidbody>(t, r => { r.isKinematic = true; r.useGravity = false; });
            Add<BoxCollider>(t);
            Add<autorouteracer>(t, a => a.move = true);
            Add<Obj_Explo>(t, o => o.life = 0);
            // t is declared inside the loop, so each GroundSecure records its own car's starting
            // position.
            Add<GroundSecure>(t, g => g.Vv = t.transform.position);
        }
        GameObject truck = Go("Truck", new Vector3(-4, 1, 30));
        Add<Rigidbody>(truck, r => r.useGravity = false);
        Add<BoxCollider>(truck);
        // The truck starts at x = -4, z = 30 with a velocity of 6 along +z.
        Add<fastvelocity>(truck, f => f.velocity = new Vector3(0, 0, 6));
        for (int i = 1; i <= 2; i++)
            Add<BoxCollider>(Go("Coin" + i, new Vector3(0, 1, 10 * i), null, "Finish"), b => b.isTrigger = true);

        Add<Cam_follow>(Camera(new Vector3(0, 5, -10)));
        GameObject arrow = Go("Arrow", new Vector3(0, 4, 0));
        Add<follow>(arrow, f => f.y = false);
        // The arrow's fastlook turns toward the car at speed 5.
        Add<fastlook>(arrow, f => { f.player = car.transform; f.Speed = 5; });
    }
}
