/*
 * Shows a cross-promotion picture and opens a store link when pressed. Start shows a bundled
 * default picture and requests a config from ServerPath plus the app id. The reply is split on
 * "###"; fields 1 to 4 give the link, the picture address, the ad network and the mode, and then
 * the picture is downloaded. On a request error the default link and network and mode "0" are
 * used, and the default picture stays.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Promo : MonoBehaviour, IPointerDownHandler
{
    public GameObject AutoPromoPrefab;
    public string AutoPromoPicture;
    public string ModeAgressif;
    public float Delay;


    //Default Cross config in case of no internet
    public string defaultAdNetwork;
    public string defaultMarketUrl;

    private Texture defaultTexture;
    private WWW loadedtexture;
    private MeshRenderer BtMoreMeshRender;
    private bool hasClicked;

    public int GameID = 65;
    public string  AutoPromoMarketUrl = "https://store.example/apps/details?id=com.example.actionmovie";
	public string CurrentAdNetwork = "ad";
    public bool hasNetwork = true;


    public string ServerPath = "http://promo.example/adz/_call.php?game=";


    // Use this for initialization
    void Start()
    {
        // The Inspector value of GameID is replaced by GameManager.IDapp before the request is
        // built.
        GameID = GameManager.me.IDapp;

        StartCoroutine("GetDistantConfig");
        gameObject.GetComponent<RawImage>().texture = Resources.Load("DefaultPromoPic") as Texture;
    }

    IEnumerator GetDistantConfig()
    {
        WWW www = new WWW(ServerPath + GameID);
        yield return www;

        // check for errors
        if (www.error == null)
        {
            string ts = www.text;
            string[] delimiters = {"###"};
            // Field 0, the text before the first "###", is not read.
            System.Collections.ArrayList arr = new System.Collections.ArrayList(ts.Split(delimiters, System.StringSplitOptions.None));

            AutoPromoMarketUrl = arr[1] as string;
            AutoPromoPicture = arr[2] as string;
            CurrentAdNetwork = arr[3] as string;
            ModeAgressif = arr[4] as string;

            StartCoroutine(loadDistantPromoPic());
            

        }
        else
        {
            Debug.Log("WWW Error: " + www.error);
            hasNetwork = false;
            AutoPromoMarketUrl = defaultMarketUrl;
            CurrentAdNetwork = defaultAdNetwork;
            ModeAgressif = "0";
        }
    }




    IEnumerator loadDistantPromoPic()
    {
        loadedtexture = new WWW("http://" + AutoPromoPicture);
        Debug.Log("Loading assigné" + AutoPromoPicture);
        yield return loadedtexture;

        Debug.Log("texture Chargée");

        // Any download error keeps the default picture from Resources.
        if (hasNetwork && string.IsNullOrEmpty(loadedtexture.error))
        {
            gameObject.GetComponent<RawImage>().texture = loadedtexture.texture;
            Debug.Log("Network Loading External promo pic");
        }
        else
        {
            gameObject.GetComponent<RawImage>().texture = Resources.Load("DefaultPromoPic") as Texture;
            Debug.Log("No Network assignin default promo pic");
        }
    }





    public void OnPointerDown(PointerEventData eventData)
    {
        // Opens whatever link is current when pressed: the Inspector value until the config
        // arrives, then the server or default one.
        Application.OpenURL(AutoPromoMarketUrl);
    }


    // Update is called once per frame
    void Update()
    {
    }
}
