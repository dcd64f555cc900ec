/*
 * Drives a menu scene that either pages through the cars, characters or weapons held in
 * GameManager or lays out a grid of level buttons. Start copies the current page into
 * GameManager's selected index, sets the page count, shows a preview copy of the item and, after
 * 0.4 seconds, sets ready. Gauche and Droite then step the page with wrap-around, refresh the
 * preview, slide Map by 12 units and clear ready until be_ready runs half a second later. Update
 * switches the start and buy buttons from the owned flag of the current page, Buy and Boost spend
 * GameManager.money, and OnDestroy sets any in-range selected index whose item is not owned back
 * to 0.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class Menu : MonoBehaviour
{

    /// <summary>
    /// Boost compares the int value of these members; only atk, def, speed and nitro change a stat
    /// there, so level or life leaves money unchanged and plays no sound.
    /// </summary>
    [SerializeField]
    public enum Boost_type
    {
        atk,
        def,
        speed,
        nitro,
        level,
        life
    }

    [SerializeField]
    public enum Money_type
    {
        money,
        gemme,
        dollar,
        energie,
        life
    }

    /// <summary>
    /// Set in Awake to the latest instance; Menu_info reads menu_pre_select_level through it, so
    /// with several menus alive only the last one awakened is reached.
    /// </summary>
    public static Menu me { get; private set; }

    public Menu.Money_type Mtype;

    /// <summary>
    /// Price unit for Buy: page n costs n * Cost, so with the default 10000 page 3 costs 30000 and
    /// page 0 costs nothing. Boost replaces it with 5000 for the length of one call.
    /// </summary>
    public int Cost = 10000;

    /// <summary>
    /// Number of level buttons createGridMenu builds when create_menu is set.
    /// </summary>
    public int Create_lvl = 50;

    /// <summary>
    /// When true, the next GolevelNumber call rescales the Menu_info buttons instead of loading a
    /// level, then clears this flag.
    /// </summary>
    public bool menu_pre_select_level;

    /// <summary>
    /// Gate for Gauche and Droite: false until Start's 0.4 s delay ends, and again for 0.5 s after
    /// each page turn.
    /// </summary>
    public bool ready;

    public float next_time;

    public int type;

    public string Level;

    /// <summary>
    /// Index into whichever list the buy flags select; it is also the price multiplier in Buy.
    /// </summary>
    public int page;
    /// <summary>
    /// Last valid page index, not the number of pages; with AutoCount_Page it becomes list Count -
    /// 1, so 5 cars give pages 0 to 4.
    /// </summary>
    public int pagecount;


    public bool create_menu;
    public bool create_item;
    public bool create_boost;

    public bool boost_perso;
    public bool boost_car;
    public bool boost_weapon;

    public bool AutoCount_Page;

    /// <summary>
    /// Choose which GameManager list this menu browses; methods test car, then perso, then weapon,
    /// so where a value is read the last set flag decides.
    /// </summary>
    public bool buy_perso;
    public bool buy_car;
    public bool buy_weapon;

    public GameObject obj_bouton;

    /// <summary>
    /// Spawn point of the preview copy; its scale is used only when use_pose_scale is true.
    /// </summary>
    public Transform pose;

    public Vector3 Scale;

    public GameObject bt_droite;
    public GameObject bt_gauche;
    public GameObject bt_buy;
    public GameObject bt_start;
    public GameObject bt_inapp;

    public GameObject Map;

    public AudioSource son_click;
    public AudioSource son_buy;
    public AudioSource son_cant_buy;

    public Text txt_loading;


    /// <summary>
    /// Current preview copy; Change_Item destroys it before making the next one.
    /// </summary>
    private GameObject new_item;

    public bool UseTableLvl;

    public bool random_level;

    /// <summary>
    /// Bounds for Focus's local x: x is the upper limit and y the lower one.
    /// </summary>
    public Vector2 fake_occlusion;

    EventManager _eventManager;

    public bool use_pose_scale;
    public GameObject Focus;

    void Awake()
    {
        // Set in Awake so that scripts reading Menu.me in their own Start already find this
        // instance.
        me = this;
        
    }

    public void save_and_pub()
    {
        // The coroutine is started by name on GameManager, so it runs on that object rather than
        // on this menu.
        GameManager.me.adz_cycle();
        GameManager.me.StartCoroutine("saveProgress");
    }

    void OnDestroy()
    {

        Debug.Log("Secure_Menu");
        // The bounds check comes first: an index equal to or past the list size is left as is;
        // only an in-range index whose item has igot false falls back to 0.
        if (GameManager.me.incar < GameManager.me.car.Count)
        {
            if (GameManager.me.car[GameManager.me.incar].igot== false)
            {
                GameManager.me.incar = 0;
            }
        }
        
        if (GameManager.me.inperso < GameManager.me.perso.Count)
        {                
            if (GameManager.me.perso[GameManager.me.inperso].igot== false)
            {
                GameManager.me.inperso = 0;
            }
            }
        if (GameManager.me.inweapon < GameManager.me.weapon.Count)
        { 
                if (GameManager.me.weapon[GameManager.me.inweapon].igot== false)
                {
                    GameManager.me.inweapon = 0;
                }
        }
    }


    IEnumerator Start()
    {

        // The shown page becomes the selected item at once, so leaving the scene without paging
        // still selects it.
        if (buy_car)
        {
            GameManager.me.incar = page;
        }
        if (buy_perso)
        {
            GameManager.me.inperso = page;
        }
        if (buy_weapon)
        {
            GameManager.me.inweapon = page;
        }
        // With AutoCount_Page, pagecount tracks the actual list size instead of the Inspector
        // value.
        if (AutoCount_Page)
        {
            if (buy_car)
            {
                pagecount = GameManager.me.car.Count - 1;
            }
            if (buy_perso)
            {
                pagecount = GameManager.me.perso.Count - 1;
            }
            if (buy_weapon)
            {
                pagecount = GameManager.me.weapon.Count - 1;
            }
        }




        if (create_item)
        {
            Change_Item();
        }

        if (create_menu)
        {
            // Builds Create_lvl buttons, 5 per row, 2 units apart across and 1.75 down, starting
            // at (-4, 1) and named from "1".
            createGridMenu(2.0f, 1.75f, 5.0f, Create_lvl, -4.0f, 1, 0);

            // last ends as the highest level index with a non-zero score, or 0 if none has one.
            int last = 0;
            for(int g = 0;g< GameManager.me.lvl.Count;g++)
            {
                if (GameManager.me.lvl[g]!=0)
                {
                    last = g;
                }
            }
            GameObject here = GameObject.Find(last.ToString());
        }


        // ready stays false for 0.4 s so page buttons pressed while the scene starts are ignored.
        yield return new WaitForSeconds(0.4f);

        ready = true;
    }

 
    public void GoToThisLevel(string lvl)
    {
        
        if(txt_loading!=null)
        {
            txt_loading.text = "Loading";
        }
        // Uses the legacy Application.LoadLevel with the scene name passed from the button.
        Application.LoadLevel(lvl);
    }



    /// <summary>
    /// Takes the prefab for the current page from the browsed list, puts a copy at pose and turns
    /// that copy into a still display piece.
    /// </summary>
    public void Change_Item()
    {
        GameObject iam = null;
        
        bool got = false;

        if (buy_car)
        {
            iam = GameManager.me.car[page].iampresent;
            got = GameManager.me.car[page].igot;
        }
        
        if (buy_perso)
        {
            iam = GameManager.me.perso[page].iampresent;
            got = GameManager.me.perso[page].igot;
        }

        if (buy_weapon)
        {
            iam = GameManager.me.weapon[page].iampresent;
            got = GameManager.me.weapon[page].igot;
        }

    

       

        if (new_item!=null)
        {
            // Unity destroys the object at the end of the frame, so the old and new previews both
            // exist until then.
            Destroy(new_item);
        }

        new_item = Instantiate(iam, pose.position, pose.rotation);
        


        new_item.SetActive(true);

        if (use_pose_scale)
        {
            new_item.transform.localScale = pose.transform.localScale;
        }
        else
        {
            new_item.transform.localScale = iam.transform.localScale;
        }
        
        // The page index reaches every child component that defines set_iam; children without one
        // raise no error.
        new_item.BroadcastMessage("set_iam",page,SendMessageOptions.DontRequireReceiver);




        // The broadcast happens before this pass; all scripts are then disabled so the preview
        // runs no game logic, rigidbodies are frozen so it does not fall, and cameras are switched
        // off so it does not take over the view.
        foreach (MonoBehaviour script in new_item.GetComponentsInChildren<MonoBehaviour>())
        {
            script.enabled = false;
        }

        foreach (Rigidbody body in new_item.GetComponentsInChildren<Rigidbody>())
        {
            body.useGravity = false;
            body.isKinematic = true;
        }

        foreach (Camera cam in new_item.GetComponentsInChildren<Camera>())
        {
            cam.gameObject.SetActive(false);
        }

        // HotEnable is added after the disable pass, so it stays enabled; it is set to rotation
        // mode.
        new_item.AddComponent<HotEnable>();
        new_item.GetComponent<HotEnable>().me = HotEnable.Do.rotation;
    }


    

 

    void Update()
    {
        if (Focus!=null)
        {
            // Clamps Focus's local x into [fake_occlusion.y, fake_occlusion.x]; with (5, -5) a
            // value of 7 becomes 5. Both tests use the position read before either write.
            Vector3 focus_pos = Focus.transform.localPosition;
            if (focus_pos.x>fake_occlusion.x)
            {
                Focus.transform.localPosition = new Vector3(fake_occlusion.x, Focus.transform.localPosition.y, Focus.transform.localPosition.z);
            }
            if (focus_pos.x<fake_occlusion.y)
            {
                Focus.transform.localPosition = new Vector3(fake_occlusion.y, Focus.transform.localPosition.y, Focus.transform.localPosition.z);
            }
                    }

        
        // Pressing H sets every level score to 10.
        if (Input.GetKeyDown(KeyCode.H))
        {
            for (int h=0;h<GameManager.me.lvl.Count;h++)
            {
                GameManager.me.lvl[h] = 10;
            }
        }
        

        // got stays false when no buy flag is set, which hides start and shows buy.
        bool got = false;

        
        
        if (buy_car)
        {
            got= GameManager.me.car[page].igot;
        }
        if (buy_perso)
        {
            got = GameManager.me.perso[page].igot;
        }
        if (buy_weapon)
        {
            got = GameManager.me.weapon[page].igot;
        }
      
       

        if(bt_start != null)
        {
            bt_start.SetActive(got);
        }

        if (bt_buy != null)
        {
            bt_buy.SetActive(!got);
        }

        if(bt_inapp!=null)
        {
            // The in-app button also stays visible for owned items while GameManager.inapp is
            // true.
            bt_inapp.SetActive(!got || GameManager.me.inapp);
        }

    }

    public void Golevel()
    {
        if (txt_loading != null) { txt_loading.text = "Loading"; }
        // Loads the scene named in Level through SceneManager.
        SceneManager.LoadScene(Level);
    }

    public void GolevelNumber(int nu)
    {
        if(son_click!=null)
        {
            son_click.Play();
        }

        // In pre-select mode every Menu_info multiplies its numeric name by nu and redraws;
        // clearing the flag first means the next press loads a level.
        if (menu_pre_select_level)
        {
            menu_pre_select_level = false;
            Menu_info[] infos = FindObjectsOfType<Menu_info>();
            foreach (Menu_info menu_info in infos)
            {
                menu_info.change(nu);
            }
        }
        else
        {
            GameManager.me.inlevel = nu;
            if (txt_loading != null) { txt_loading.text = "Loading"; }
            Map.SetActive(false);
            // Level numbers start at 1 and wrap over LevelTable: with 20 scenes, level 1 maps to
            // index 0 and level 21 also maps to index 0.
            string scene_name = GameManager.me.LevelTable[(nu - 1) % GameManager.me.LevelTable.Length];
            Debug.Log("Go Level   " + scene_name);
            Application.LoadLevel(scene_name);
        }

    }

    /// <summary>
    /// Opens a fixed page in the system browser; Tweeter and Garvaro do the same with their own
    /// links.
    /// </summary>
    public void Facebook()
    {
        Application.OpenURL("https://social.example/pages/studio");
    }

    public void Tweeter()
    {
        Application.OpenURL("https://microblog.example/studio");
    }


    public void Garvaro()
    {
        Application.OpenURL("https://store.example/apps/developer?id=Studio");
    }

    public void ThisGame()
    {
        // The store page is built from GameManager.IDGame.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + GameManager.me.IDGame);        
    }


    /// <summary>
    /// nbCol becomes an int through ToString and int.Parse, which works for a whole value such as
    /// 5. i / iNbCol is integer division, so RoundToInt keeps it as is. With width 2, height 1.75,
    /// 5 columns and origin (-4, 1), i = 6 gives x = -4 + 2 * 1 = -2, y = 1 - 1.75 * 1 = -0.75 and
    /// the name "7" when page is 0.
    /// </summary>
    void createGridMenu(float largeurBT, float hauteurBT, float nbCol, float nbBt, float bx, float by, float page)
    {
        int iNbCol = int.Parse(nbCol.ToString());
        for (int i = 0; i < nbBt; i++)
        {

            float x = bx + largeurBT * (i % iNbCol);
            float y = by - hauteurBT * Mathf.RoundToInt(i / iNbCol);



            GameObject newbt = Instantiate(obj_bouton, new Vector3(x, y, 0), Quaternion.identity);
            float number = (i + 1) + page;
            newbt.name = number.ToString();
            // Parenting to Map makes the buttons slide with it in Gauche and Droite; the scale is
            // then set back to 1 because assigning parent keeps the world scale.
            newbt.transform.parent = Map.transform;
            newbt.GetComponent<RectTransform>().localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

    }



    /// <summary>
    /// Steps back one page and wraps from 0 to pagecount; with pagecount 4, page 0 becomes 4.
    /// </summary>
    public void Gauche()
    {

        if (ready)
        {
            if (page - 1 < 0)
            {
                page = pagecount;
            }
            else
            {
                page = page - 1;
            }

            if (buy_car)
            {
                GameManager.me.incar = page;
            }
            if (buy_perso)
            {
                GameManager.me.inperso = page;
            }
            if (buy_weapon)
            {
                GameManager.me.inweapon = page;
            }


            if (create_item)
            {
                Change_Item();
            }

            // be_ready runs after 0.5 s, the same length as the Map tween below.
            Invoke("be_ready", 0.5f);
            // On délare ready=false pour que l'on ne relance pas systèmatiquement ce bloc d'instruction en cliquant trop vite (pour laisser le temps à l'animation de finir).
            ready = false;

            DOTween.Init();
            Sequence mySequence = DOTween.Sequence();
            // Map moves 12 units right over 0.5 s from wherever it is now; Droite moves it 12
            // units left.
            mySequence.Append(Map.transform.DOMoveX(Map.transform.position.x + 12.0f, 0.5f));
            mySequence.Play();
        }
    }

    /// <summary>
    /// Steps forward one page and wraps from pagecount to 0; with pagecount 4, page 4 becomes 0.
    /// </summary>
    public void Droite()
    {
        if (ready)
        {
            if (page + 1 > pagecount)
            {
                page = 0;
            }
            else
            {
                page = page + 1;
            }
            if (buy_car)
            {
                GameManager.me.incar = page;
            }
            if (buy_perso)
            {
                GameManager.me.inperso = page;
            }
            if (buy_weapon)
            {
                GameManager.me.inweapon = page;
            }





            if (create_item)
            {
                Change_Item();
            }

            Invoke("be_ready", 0.5f);
            // On délare ready=false pour que l'on ne relance pas systèmatiquement ce bloc d'instruction en cliquant trop vite (pour laisser le temps à l'animation de finir).
            ready = false;

            DOTween.Init();
            Sequence mySequence = DOTween.Sequence();
            mySequence.Append(Map.transform.DOMoveX(Map.transform.position.x - 12.0f, 0.5f));
            mySequence.Play();
            

        }
    }

    public void be_ready()
    {
        ready = true;
    }

    /// <summary>
    /// The price is Cost * page: with Cost 10000 and page 2 the player needs at least 20000. The
    /// buttons change on the next Update, which reads the new igot.
    /// </summary>
    public void Buy()
    {
        if (Cost*page <= GameManager.me.money)
        {
            if (buy_car)
            {
                GameManager.me.car[page].igot = true;
                GameManager.me.money = GameManager.me.money - (Cost * page);
            }
            if (buy_perso)
            {
                GameManager.me.perso[page].igot = true;
                GameManager.me.money = GameManager.me.money - (Cost * page);
            }

            if (buy_weapon)
            {
                GameManager.me.weapon[page].igot = true;
                GameManager.me.money = GameManager.me.money - (Cost * page);
            }           

            if (son_buy != null)
            {
                son_buy.Play();
            }

        }
        else
        {
            if (son_cant_buy != null)
            {
                son_cant_buy.Play();
            }
        }
    }

    /// <summary>
    /// Builds a product name from the browsed list and page, such as "car.3", and passes it to the
    /// billing helper; this method only requests the purchase.
    /// </summary>
    public void BuyInapp()
    {
        string name = string.Empty;
        if (buy_car)
        {
            name = "car." + page;
        }
        if (buy_perso)
        {
            name = "perso." + page;
        }
        if (buy_weapon)
        {
            name = "weapon." + page;
        }
        Debug.Log("I try Buy " + name);
        GameBillingManagerExample.purchase(name);
    }

    public void Buy_all()
    {
        // Requests one product that covers everything instead of a single page.
        GameBillingManagerExample.purchase("new.all");
    }

    public void ResetAll()
    {
    }

    /// <summary>
    /// Puts atk, def, speed and nitro of the selected car or character back to 1; weapons are not
    /// touched.
    /// </summary>
    public void Reset_One()
    {
        if (buy_car)
        {
            GameManager.me.car[GameManager.me.incar].atk = 1;
            GameManager.me.car[GameManager.me.incar].def = 1;
            GameManager.me.car[GameManager.me.incar].speed = 1;
            GameManager.me.car[GameManager.me.incar].nitro = 1;
        }
        if (buy_perso)
        {
            GameManager.me.perso[GameManager.me.inperso].atk = 1;
            GameManager.me.perso[GameManager.me.inperso].def = 1;
            GameManager.me.perso[GameManager.me.inperso].speed = 1;
            GameManager.me.perso[GameManager.me.inperso].nitro = 1;
        }
    }

    /// <summary>
    /// Cost is set to 5000 for this call and restored at the end, so Buy keeps its own price. Money
    /// is checked once against 5000; a stat already at 10 is not raised and plays the refusal sound
    /// instead.
    /// </summary>
    public void Boost(Menu.Boost_type boost)
    {

        int saved_cost = Cost;
        int ty = (int)boost;
        int money_before = GameManager.me.money;


        Debug.Log("Try Buy" + ty);
        Cost = 5000;
        if (Cost <= GameManager.me.money)
        {
            if (buy_car)
            {
                if (ty == (int)Boost_type.atk)
                {
                    if (GameManager.me.car[GameManager.me.incar].atk != 10)
                    {
                        GameManager.me.car[GameManager.me.incar].atk++;
                        GameManager.me.money = GameManager.me.money - Cost;
                    }
                    else
                    {
                        if (son_cant_buy != null)
                        {
                            son_cant_buy.Play();
                        }
                    }

                }
                else if (ty == (int)Boost_type.def)// Def
                {
                    if (GameManager.me.car[GameManager.me.incar].def != 10)
                    {
                        GameManager.me.car[GameManager.me.incar].def++;
                        GameManager.me.money = GameManager.me.money - Cost;
                    }
                    else
                    {
                        if (son_cant_buy != null)
                        {
                            son_cant_buy.Play();
                        }
                    }
                }
                else if (ty == (int)Boost_type.speed)// Speed
                {
                    if (GameManager.me.car[GameManager.me.incar].speed != 10)
                    {
                        GameManager.me.car[GameManager.me.incar].speed++;
                        GameManager.me.money = GameManager.me.money - Cost;
                    }
                    else
                    {
                        if (son_cant_buy != null)
                        {
                            son_cant_buy.Play();
                        }
                    }
                }
                else if (ty == (int)Boost_type.nitro)// Nitro
                {
                    if (GameManager.me.car[GameManager.me.incar].nitro != 10)
                    {
                        GameManager.me.car[GameManager.me.incar].nitro++;
                        GameManager.me.money = GameManager.me.money - Cost;
                    }
                    else
                    {
                        if (son_cant_buy != null)
                        {
                            son_cant_buy.Play();
                        }
                    }           
                }
            }

            if (buy_perso)
            {
                if (ty == (int)Boost_type.atk)
                {
                    if (GameManager.me.perso[GameManager.me.inperso].atk != 10)
                    {
                        GameManager.me.perso[GameManager.me.inperso].atk++;
                        GameManager.me.money = GameManager.me.money - Cost;
                    }
                    else
                    {
                        if (son_cant_buy != null)
                        {
                            son_cant_buy.Play();
                        }
                    }

                }
                else if (ty == (int)Boost_type.def)// Def
                {
                    if (GameManager.me.perso[GameManager.me.inperso].def != 10)
                    {
                        GameManager.me.perso[GameManager.me.inperso].def++;
                        GameManager.me.money = GameManager.me.money - Cost;
                    }
                    else
                    {
                        if (son_cant_buy != null)
                        {
                            son_cant_buy.Play();
                        }
                    }
                }
                else if (ty == (int)Boost_type.speed)// Speed
                {
                    if (GameManager.me.perso[GameManager.me.inperso].speed != 10)
                    {
                        GameManager.me.perso[GameManager.me.inperso].speed++;
                        GameManager.me.money = GameManager.me.money - Cost;
                    }
                    else
                    {
                        if (son_cant_buy != null)
                        {
                            son_cant_buy.Play();
                        }
                    }
                }
                else if (ty == (int)Boost_type.nitro)// Nitro
                {
                    if (GameManager.me.perso[GameManager.me.inperso].nitro != 10)
                    {
                        GameManager.me.perso[GameManager.me.inperso].nitro++;
                        GameManager.me.money = GameManager.me.money - Cost;
                    }
                    else
                    {
                        if (son_cant_buy != null)
                        {
                            son_cant_buy.Play();
                        }
                    }
                }
            }

                // The buy sound plays only if money actually dropped, so a capped stat or an
                // unmatched boost type gives no purchase sound.
                if (son_buy != null && GameManager.me.money != money_before)
            {
                son_buy.Play();
            }
        }
        else
        {
            if (son_cant_buy != null)
            {
                son_cant_buy.Play();
            }
        }
        Cost = saved_cost;
        // Sends refresh to the preview so any of its parts that show stats can redraw.
        new_item.BroadcastMessage("refresh", SendMessageOptions.DontRequireReceiver);
    }

   


}
