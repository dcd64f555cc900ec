// The Promo scene: the cross-promotion banner (RawImage + Promo), its URL fields on the promo server at PromoServer.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The promo server the run is configured with (a run starts one on 127.0.0.1; tests set their own).</summary>
    public static string PromoServer = "http://127.0.0.1:8000/";

    [Prefabs]
    static void PromoPrefabs() => Host.RegisterResource("DefaultPromoPic", new Texture2D(8, 8) { name = "DefaultPromoPic" });

    [Scene("Promo")]
    static void PromoScene()
    {
        Add<CheckGameManager>(Go("CheckGameManager"));
        GameObject promo = Go("Promo", Go("Canvas"));
        Add<RawImage>(promo);
        Add<Promo>(promo, p => { p.ServerPath = PromoServer + "promo.txt?game="; p.defaultMarketUrl = "market://details?id=com.example.game"; p.defaultAdNetwork = "admob"; });
    }
}
