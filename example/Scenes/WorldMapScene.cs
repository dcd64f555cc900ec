// The WorldMap scene: the globe with its countries (Pays) and their cities, the pays_camera and its labels.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    [Scene("WorldMap")]
    static void WorldMapScene()
    {
        Add<CheckGameManager>(Go("CheckGameManager"));
        GameObject canvas = Go("Canvas");
        Add<Canvas>(canvas);
        // Both arrays are read with the same i, so country i gets city i; the loop runs on
        // countries.Length, so cities must be at least as long.
        string[] countries = { "France", "Japan", "Brazil", "Canada", "Kenya" }, cities = { "Paris", "Tokyo", "Rio", "Quebec", "Nairobi" };
        for (int i = 0; i < countries.Length; i++)
        {
            GameObject pays = Go(countries[i]);
            // Country i is turned 72 * i degrees about y and tilted 40 about z, which spreads the
            // five countries evenly round the globe; for i = 0 the city is placed at on * up ≈
            // (-0.64, 0.77, 0).
            Quaternion on = Quaternion.Euler(0, 72 * i, 40);
            GameObject city = Go(cities[i], on * Vector3.up, pays);
            city.transform.rotation = on;
            Add<Pays>(pays, p => { p.country = pays.name; p.city = new[] { city.name }; p.obj_city.Add(city.transform); });
        }
        GameObject stars = Go("stars", canvas);
        for (int i = 0; i < 3; i++) Add<Image>(Go("star" + i, stars));
        GameObject loading = Go("Loading", canvas);
        Label("txt_loading", loading, "Loading");
        // The object is built active so that its label is made under it, then hidden; the camera
        // gets this same object as Loading.
        loading.SetActive(false);
        Add<pays_camera>(Camera(new Vector3(0, 0, -6)), c =>
        {
            c.txt_city = Label("txt_city", canvas); c.txt_pays = Label("txt_pays", canvas);
            c.txt_gold = Label("txt_gold", canvas); c.txt_atk = Label("txt_atk", canvas);
            c.flag = Add<Image>(Go("flag", canvas)); c.fake_flag = new Sprite { name = "fake_flag" };
            c.Star = Go("Star", canvas); c.Loading = loading; c.Distance = 5;
            c.BestScore = Label("txt_best", canvas); c.BestStart = Add<GroupUi>(stars, g => g.doo = GroupUi.Do.nothing);
        });
    }
}
