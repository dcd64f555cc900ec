/*
 * Keeps the game's persistent player state in one singleton that survives scene loads: currency,
 * owned cars, heroes and weapons, inventory stats and level progress. Start loads saved values
 * through ES2 once and grants an offline bonus from the hours since the last save. When in-app
 * purchases are enabled, it then registers one store product per catalogue entry and subscribes to
 * the billing events. Purchase callbacks set the matching Stuff.igot flag and start the
 * saveProgress coroutine, which writes everything back over several frames. Ad display is
 * throttled by pub_ready, and Calcul derives life, damage and enemy stats from the current hero,
 * weapon index and level.
 */
using System.IO;
using System.Collections;
using UnityEngine ;
using System;
using System.Collections.Generic;
using DG.Tweening ;

public class GameManager : MonoBehaviour 
{
    /// <summary>
    /// Per-level progress lists, restored from the keys lvlb and lvlstar; LoadData also checks lvlb
    /// to decide whether any save exists at all.
    /// </summary>
    public List<int> lvl , lvl_star;
    public Texture2D ShareTexture;
    public static bool Sound = true;
    /// <summary>
    /// Assigned in Awake, which Unity runs before any Start, so Start methods on other objects,
    /// such as Level, can already read it.
    /// </summary>
    public static GameManager me { get; private set; }
    [Header("INFO")]
    public int inlevel;
    public int incar;
    /// <summary>
    /// Indices of the selected hero and weapon; Calcul uses inperso to index perso and inweapon + 1
    /// as a damage multiplier, so weapon 0 gives a factor of 1.
    /// </summary>
    public int inperso, inweapon, inmat;
    public int score, Best_score;
    [Header("GAME")]
    public bool sendnotification; // send datas or not
    public bool draw_bonus;
    public bool can_quit;
    public List<int> custom_skin; 
	public int pause;
	public bool multi;
	public bool iamserver;
	public int option_control;
	/// <summary>
	/// The position in each list is the item's identity: store SKUs (car.0, perso.3) and save keys
	/// (0igotcar, 2atkperso) are built from the index, so reordering entries changes which saved or
	/// purchased item each one maps to.
	/// </summary>
	public List<Stuff> car, perso, weapon, level, stuff;
	public List<myoption> option;
	/// <summary>
	/// Starting values for a first launch; LoadData overwrites them whenever the lvlb key is
	/// present.
	/// </summary>
	public int money = 10000, gemme = 100;
	string ServerPath = @"http://dorrara.com/adz/_call.php?game=";
	string admobId = "YOUR_ADMOB_UNIT_ID";
	public string IDGame = "com.garvaro.heroicquestgloryandfortune";
	public int IDapp = 289;
    /// <summary>
    /// Once this is set, Start skips LoadData, so the data is read from disk only once per
    /// instance.
    /// </summary>
    public bool chart;
    public bool inapp;
	/// <summary>
	/// Set only by OnRetrieveProductsFinised, and only when the store inventory does not already
	/// hold the new.all bundle.
	/// </summary>
	public bool _isInited;
    public bool ready;
    public string lastscene;
    public string[] LevelTable;
    [Header("MENU") ]
    public Font police;
    public Sprite image_base , image_splash , image_money , image_gemme, image_buy , image_play;
    /// <summary>
    /// Ad cooldown flag, cleared when an ad is shown and set again by after_pub 35 seconds later.
    /// </summary>
    public bool pub_ready = true;
    /// <summary>
    /// Stored with DateTime.ToBinary and refreshed to DateTime.Now on every save; Start turns the
    /// gap since then into whole hours away.
    /// </summary>
    public DateTime last_time_played ;
    public float pow;
    public float life;
    public int gold_bonus;
    public string info;
    public string consol;
    public bool  inapp_debug_mod  = true ;
    public List<int> igot_skill , igot_now_skill , igot_food , igot_now_food;
    public List<Adztype> pub_type;
    /// <summary>
    /// Rotating index into pub_type; every ShowAd_unity call advances it, even when the cooldown
    /// skips the ad.
    /// </summary>
    public int pub_now = 0;
    /// <summary>
    /// One-shot bonus: when it is not 1, the next Calcul(Player_dmg) adds it to the damage and
    /// resets it to 1.
    /// </summary>
    public float factor_degat_multiple = 1 ;
	[Header("INVENTAIRE")]
    public int ilvl;
    public List<int> item_bag ;
    public List<int> item_stuff ;
    public float atk, def , mtk;
    public int fakeloot;
    public GameObject equip_item1, equip_item2, equip_item3;
    private List<string> myNum;
    
    private void Awake() { 
        me = this ;
    }

    private void Start() 
    {
        SA_Singleton<AndroidAdMobController>.instance.Init(admobId);
        SA_Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID ( admobId);            
      
        // Keeps this object across scene loads, so the loaded state and billing subscriptions
        // persist and OnLevelWasLoaded fires for each new scene.
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
        if (!this.chart)
        {
            this.LoadData();
            this.chart = true;
        }

        DateTime now = DateTime.Now;
 		DateTime new_time = new DateTime (1983 , 12 , 5 , 5 ,47 , 0);
        TimeSpan travelTime = new_time - now;
        double totalSeconds = travelTime.TotalSeconds;
		Debug.Log(totalSeconds + "travelTime: "+travelTime);

		// The gap is negative for a save in the past; the Abs and the int cast below give whole
		// hours away, e.g. -5.7 becomes 5. With no save, last_time_played keeps its default
		// DateTime.MinValue, so the gap is huge and both clamps reach 12.
		TimeSpan  loaded = last_time_played - now ;
        double last_game = loaded.TotalHours;
        Debug.Log("last game: " + last_game);

        int hours_away = (int) Mathf.Abs((float)last_game);
        // Example: 5 hours away raises pow by 5 (capped at 12) and credits 500 money; 20 hours
        // reaches the cap of 1200.
        pow = Mathf.Clamp(pow+hours_away ,0 , 12);
        gold_bonus = Mathf.Clamp(hours_away , 0 , 12) * 100 ;
        money += gold_bonus;
        // The money is already credited above; Give_money only shows the visual effect.
        if (gold_bonus > 0)     Give_money();

        // Each catalogue entry becomes a product whose SKU is its prefix plus its index, which
        // OnProcessingPurchasedProduct parses back; an empty name falls back to a generic title.
        if (this.inapp) 
        {
 			AndroidInAppPurchaseManager.Instance.AddProduct("new.all");
 			if (GameManager.me.car.Count > 0)
			{
				for (int i = 0; i < GameManager.me.car.Count; i++)
				{
					GoogleProductTemplate template = new GoogleProductTemplate();
					template.SKU = "car." + i.ToString();
					string descri = "News Cars";
					if (GameManager.me.car[i].name != string.Empty)
					{
						descri = GameManager.me.car[i].name;
					}
					template.Title = descri;
					template.Description = descri;
					AndroidInAppPurchaseManager.Instance.AddProduct(template);
				}
			}
			if (GameManager.me.perso.Count > 0)
			{
				for (int j = 0; j < GameManager.me.perso.Count; j++)
				{
					GoogleProductTemplate template2 = new GoogleProductTemplate();
					template2.SKU = "perso." + j.ToString();
					string descri2 = "News Heros";
					if (GameManager.me.perso[j].name != string.Empty)
					{
						descri2 = GameManager.me.perso[j].name;
					}
					template2.Title = descri2;
					template2.Description = descri2;
					AndroidInAppPurchaseManager.Instance.AddProduct(template2);
				}
			}
			if (GameManager.me.weapon.Count > 0)
			{
				for (int k = 0; k < GameManager.me.weapon.Count; k++)
				{
					GoogleProductTemplate template3 = new GoogleProductTemplate();
					template3.SKU = "weapon." + k.ToString();
					string descri3 = "News GUNS";
					if (GameManager.me.weapon[k].name != string.Empty)
					{
						descri3 = GameManager.me.weapon[k].name;
					}
					template3.Title = descri3;
					template3.Description = descri3;
					AndroidInAppPurchaseManager.Instance.AddProduct(template3);
				}
			}
  
 			// The handlers are subscribed after every product is added and before LoadStore, so
 			// the billing setup result reaches OnBillingConnected.
 			AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
			AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
			AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;
			AndroidInAppPurchaseManager.Instance.LoadStore();   
		}
  	}

  	private void OnApplicationQuit()
  	{
  		     Debug.Log("Application ending after " + Time.time + " seconds");
  	}
 
 	/// <summary>
 	/// Spawns the gold_bonus prefab from Resources and destroys it after 5 seconds, but only when
 	/// draw_bonus is set.
 	/// </summary>
 	public void Give_money()
 	{
 		if (draw_bonus)
 		{
 			GameObject Go =  (GameObject)Instantiate(Resources.Load("gold_bonus") , Vector3.zero , Quaternion.identity);
         	Destroy(Go , 5);
 		}
      
 	}

 	/// <summary>
 	/// Preloads an interstitial; OnLevelWasLoaded calls this on every scene load so one is ready
 	/// when ShowAd_unity runs.
 	/// </summary>
 	public void CacheAdz()
 	{
	 	Debug.Log("Cache ADz");
		AndroidAdMobController.Instance.LoadInterstitialAd();
	}
 	/// <summary>
 	/// Cycles through pub_type by pub_now modulo its count, e.g. with 3 types successive calls use
 	/// entries 0, 1, 2, 0; an empty pub_type makes the modulo throw DivideByZeroException.
 	/// </summary>
 	public void adz_cycle()
 	{
        Adztype pub = pub_type[pub_now % pub_type.Count];
 		this.ShowAd_unity(pub);
 	}

 	/// <summary>
 	/// Shows at most one ad per 35 seconds: it schedules after_pub and clears pub_ready before
 	/// showing, so calls inside that window only advance pub_now. Only the admob and charboost
 	/// cases display anything, and both use the AdMob interstitial.
 	/// </summary>
 	public void ShowAd_unity (Adztype pub) 
 	{
 		if (pub_ready)
 		{
 			Invoke("after_pub" , 35);
 			pub_ready = false;
 			Debug.Log("PUB ADZ" + pub.ToString());
 			if (pub == Adztype.admob ) AndroidAdMobController.Instance.ShowInterstitialAd(); 
 			if (pub == Adztype.charboost ) AndroidAdMobController.Instance.ShowInterstitialAd();
 			if (pub == Adztype.unity) {}
 			if (pub == Adztype.vungle) {}            
        }
 		this.pub_now++;
 	}
 	public void after_pub()
 	{
 		Debug.Log("pub_ready");
 		pub_ready = true;
 	}

	/// <summary>
	/// Maps a SKU back to its catalogue entry by removing the prefix and parsing the rest, e.g.
	/// weapon.2 sets weapon[2].igot. A remainder that is not an integer makes int.Parse throw. The
	/// bundle SKU takes the unlock_all_game path, which saves on its own.
	/// </summary>
	public void OnProcessingPurchasedProduct(GooglePurchaseTemplate purchase)
	{
		if (purchase.SKU == "new.all")
		{
			this.unlock_all_game();
		}
		else
		{
			if (purchase.SKU.Contains("perso."))
			{
				string s = purchase.SKU.Replace("perso.", string.Empty);
				int index = int.Parse(s);
				GameManager.me.perso[index].igot = true;
			}
			if (purchase.SKU.Contains("car."))
			{
				string s2 = purchase.SKU.Replace("car.", string.Empty);
				int index2 = int.Parse(s2);
				GameManager.me.car[index2].igot = true;
			}
			if (purchase.SKU.Contains("weapon."))
			{
				string s3 = purchase.SKU.Replace("weapon.", string.Empty);
				int index3 = int.Parse(s3);
				GameManager.me.weapon[index3].igot = true;
			}
			// Starts the save by coroutine name, so the writes are spread over the following
			// frames.
			base.StartCoroutine("saveProgress");
		}
	}

	/// <summary>
	/// Marks every car, hero and weapon as owned and sets both currencies to 999999, then saves.
	/// </summary>
	public void unlock_all_game()
	{
		int num = 0;
		foreach (Stuff stuff in this.car)
		{
			stuff.igot = true;
			num++;
		}
		num = 0;
		foreach (Stuff stuff2 in this.perso)
		{
			stuff2.igot = true;
			num++;
		}
		num = 0;
		foreach (Stuff stuff3 in this.weapon)
		{
			stuff3.igot = true;
			num++;
		}
		this.money = 999999;
		this.gemme = 999999;
		GameManager.me.StartCoroutine(GameManager.me.saveProgress());
	}

	public void OnProcessingConsumeProduct(GooglePurchaseTemplate purchase)
	{
	}

	/// <summary>
	/// On success the purchase is applied through OnProcessingPurchasedProduct; popups appear only
	/// in inapp_debug_mod. Menu.me.ready is set afterwards whether the purchase succeeded or
	/// failed.
	/// </summary>
	public void OnProductPurchased(BillingResult result)
	{
		if (result.isSuccess)
		{
			if (this.inapp_debug_mod)
			{
				AndroidMessage.Create("Product Purchased", result.purchase.SKU + "\n Full Response: " + result.purchase.originalJson);
			}
			this.OnProcessingPurchasedProduct(result.purchase);
		}
		else if (this.inapp_debug_mod)
		{
			AndroidMessage.Create("Product Purchase Failed", result.response.ToString() + " " + result.message);
		}
		Debug.Log("Purchased Responce: " + result.response.ToString() + " " + result.message);
		Debug.Log(result.purchase.originalJson);
		Menu.me.ready = true;
	}

	/// <summary>
	/// Unlike the purchase handler, this one shows the failure popup even when inapp_debug_mod is
	/// off.
	/// </summary>
	public void OnProductConsumed(BillingResult result)
	{
		if (result.isSuccess)
		{
			if (this.inapp_debug_mod)
			{
				AndroidMessage.Create("Product Consumed", result.purchase.SKU + "\n Full Response: " + result.purchase.originalJson);
			}
			this.OnProcessingConsumeProduct(result.purchase);
		}
		else
		{
			AndroidMessage.Create("Product Cousume Failed", result.response.ToString() + " " + result.message);
		}
		Debug.Log("Cousume Responce: " + result.response.ToString() + " " + result.message);
		Menu.me.ready = true;
	}

	/// <summary>
	/// Unsubscribes itself first, so it handles a single setup result; on success it requests
	/// product details and subscribes OnRetrieveProductsFinised for the reply.
	/// </summary>
	public void OnBillingConnected(BillingResult result)
	{
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= this.OnBillingConnected;
		if (result.isSuccess)
		{
			AndroidInAppPurchaseManager.Instance.RetrieveProducDetails();
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += this.OnRetrieveProductsFinised;
		}
		if (this.inapp_debug_mod)
		{
			AndroidMessage.Create("Connection Responce", result.response.ToString() + " " + result.message);
		}
		Debug.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
	}

	/// <summary>
	/// Also unsubscribes itself, so it handles only one product-details result.
	/// </summary>
	public void OnRetrieveProductsFinised(BillingResult result)
	{
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= this.OnRetrieveProductsFinised;
		if (result.isSuccess)
		{
			if (this.inapp_debug_mod)
			{
				AndroidMessage.Create("Success", "Billing init complete inventory contains: " + SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.Purchases.Count + " products");
			}
			if (AndroidInAppPurchaseManager.Instance.Inventory.IsProductPurchased("new.all"))
			{
				if (this.inapp_debug_mod)
				{
					AndroidMessage.Create("Success", "j'ai déjà achetez le produit");
				}
			}
			else
			{
				this._isInited = true;
			}
		}
		else if (this.inapp_debug_mod)
		{
			AndroidMessage.Create("Connection Responce", result.response.ToString() + " " + result.message);
		}
		Debug.Log("Connection Responce: " + result.response.ToString() + " " + result.message);
	}
	 
	/// <summary>
	/// The parameter hides the static Sound field; the method sets the AudioSource on the object
	/// named GameManager to 0.444 or 0.
	/// </summary>
	public void option_sound(bool Sound)
	{
		if (Sound)
		{
			GameObject.Find("GameManager").GetComponent<AudioSource>().volume = 0.444f;
		}
		else
		{
			GameObject.Find("GameManager").GetComponent<AudioSource>().volume = 0f;
		}
	}

    [Serializable]
    public class Stuff
    {  
        public bool igot;
        public bool inapp;
        public GameObject iam, iampresent;
        public string name;
        public int cost;
        public int atk;
        public int def;
        public int speed;
        public int nitro;
        public int level;
        public int group;   
        public int score;
        public int best;
        public int play;
        public float multi_atk;
        public float multi_speed;
        public Texture2D texture;
        public int point;
        public Sprite texture_sprite;

        public Stuff() { this.atk = 1; this.def = 1; this.speed = 1; this.cost = 1; this.nitro = 1; }
        public Stuff(int natk , int ndef , int nspeed , int ncost , int nnitro , GameObject niam , string nname , bool nigot) 
        {this.atk = natk ; this.def = ndef; this.speed = nspeed; this.cost = ncost; this.nitro = nnitro;  this.iam = niam; this.name = nname; this.igot = nigot;}
    }

	[Serializable]
	public class myoption
	{
		public List<string> name;
		public int active;
	}

    /// <summary>
    /// Pressing Escape outside the Menu scene calls easy.me.finish() when easy.me exists and
    /// otherwise loads Menu; nothing happens until can_quit is set.
    /// </summary>
    private void LateUpdate()
    {
        if (!can_quit) return;
        if (Application.loadedLevelName != "Menu")
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (easy.me != null) easy.me.finish();
                else Application.LoadLevel("Menu");
            }
        }
    }
    /// <summary>
    /// Runs on every scene load because this object persists: it preloads an interstitial and calls
    /// DOTween.Init.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        CacheAdz();
        DG.Tweening.DOTween.Init(null, null, null);
    }

    /// <summary>
    /// Returns early and keeps the field defaults when the lvlb key is missing; otherwise it reads
    /// every key that saveProgress writes. Per-item keys are the list index followed by the field
    /// and kind, e.g. 2atkcar, so the catalogue order must match the order used when saving.
    /// </summary>
    void LoadData()
    {
        if (!ES2.Exists("lvlb"))
        {
            return;
        }
		lvl = ES2.LoadList<int>("lvlb");
		lvl_star = ES2.LoadList<int>("lvlstar");
		this.score = ES2.Load<int>("score");
		this.money = ES2.Load<int>("money");
		this.gemme = ES2.Load<int>("gemme");
		this.inperso = ES2.Load<int>("inperso");
		this.incar = ES2.Load<int>("incar");
		this.inweapon = ES2.Load<int>("inweapon");
        this.custom_skin = ES2.LoadList<int>("custom_skin"); 
   		this.pow = ES2.Load<float>("powa");
   		this.life = ES2.Load<float>("lifea");
   		long tmr = ES2.Load<long>("last_time_played");
   		Debug.Log("Last" + tmr);
		this.last_time_played = DateTime.FromBinary(tmr);

		int num_2 = 0;
		foreach (GameManager.Stuff stuff in this.car)
		{
			stuff.igot = ES2.Load<bool>(num_2 + "igotcar");
			stuff.atk = ES2.Load<int>(num_2 + "atkcar");
			stuff.def = ES2.Load<int>(num_2 + "defcar");
			stuff.speed = ES2.Load<int>(num_2 + "speedcar");
			stuff.level = ES2.Load<int>(num_2 + "levelcar");
			stuff.nitro = ES2.Load<int>(num_2 + "nitrocar");
			num_2++;
		}
		num_2 = 0;
		foreach (GameManager.Stuff stuff2 in this.perso)
		{
			stuff2.igot = ES2.Load<bool>(num_2 + "igotperso");
			stuff2.atk = ES2.Load<int>(num_2 + "atkperso");
			stuff2.def = ES2.Load<int>(num_2 + "defperso");
			stuff2.speed = ES2.Load<int>(num_2 + "speedperso");
			stuff2.level = ES2.Load<int>(num_2 + "levelperso");
			stuff2.nitro = ES2.Load<int>(num_2 + "nitroperso");
			num_2++;
		}
		num_2 = 0;
		foreach (GameManager.Stuff stuff3 in weapon)
		{
			stuff3.igot = ES2.Load<bool>(num_2 + "igotweapon");
			num_2++;
		}

        this.ilvl = ES2.Load<int>("ilvl");
        this.atk = ES2.Load<float>("atk");
        this.def = ES2.Load<float>("def");
        this.mtk = ES2.Load<float>("mtk");
        
        this.item_bag = ES2.LoadList<int>("item_bag");
        this.item_stuff = ES2.LoadList<int>("item_stuff");
        this.fakeloot = ES2.Load<int>("fakeloot");
        this.inlevel = ES2.Load<int>("inlevel");
        Debug.Log("LOAD FINISH");
    }

    /// <summary>
    /// Must be started with StartCoroutine. It clears gold_bonus and writes the keys LoadData
    /// reads, yielding to the end of the frame between groups and after each car, weapon and hero.
    /// lvlb, the key LoadData uses to detect a save, is written last.
    /// </summary>
    public IEnumerator saveProgress()
    {
        GameManager.me.gold_bonus = 0;
        yield return new WaitForEndOfFrame();
        ES2.Save<int>(this.lvl_star, "lvlstar");
        ES2.Save<int>(this.score, "score");
        ES2.Save<int>(this.money, "money");
        ES2.Save<int>(this.gemme, "gemme");
        ES2.Save<int>(this.inperso, "inperso");
        ES2.Save<int>(this.incar, "incar");
        ES2.Save<int>(this.inweapon, "inweapon");
        yield return new WaitForEndOfFrame();
        ES2.Save<float>(this.pow, "powa");
        // Calcul(cc.Player_life) also assigns life to the computed maximum as a side effect before
        // returning it, when perso is not empty.
        if (this.life > Calcul(cc.Player_life))
            this.life = Calcul(cc.Player_life);

        ES2.Save<float>(this.life, "lifea");
        ES2.Save<int>(this.custom_skin, "custom_skin"); 
        this.last_time_played = DateTime.Now;
  		ES2.Save<long>(this.last_time_played.ToBinary(), "last_time_played");
		int num_2 = 0;
  		foreach (GameManager.Stuff stuff in car)
        {
        	ES2.Save<bool>(stuff.igot, num_2 + "igotcar");
            ES2.Save<int>(stuff.atk, num_2 + "atkcar");
            ES2.Save<int>(stuff.def, num_2 + "defcar");
            ES2.Save<int>(stuff.speed, num_2 + "speedcar");
            ES2.Save<int>(stuff.level, num_2 + "levelcar");
            ES2.Save<int>(stuff.nitro, num_2 + "nitrocar");
            yield return new WaitForEndOfFrame();
            num_2++;
        }
		num_2 = 0;
		foreach (GameManager.Stuff stuff3 in weapon)
		{
			ES2.Save<bool>(stuff3.igot, num_2 + "igotweapon");
			num_2++;
			yield return new WaitForEndOfFrame();
		}
		num_2 = 0;
		foreach (GameManager.Stuff stuff2 in perso)
		{
			ES2.Save<bool>(stuff2.igot, num_2 + "igotperso");
			ES2.Save<bool>(stuff2.igot, num_2 + "igotperso");
			ES2.Save<int>(stuff2.atk, num_2 + "atkperso");
			ES2.Save<int>(stuff2.def, num_2 + "defperso");
			ES2.Save<int>(stuff2.speed, num_2 + "speedperso");
			ES2.Save<int>(stuff2.level, num_2 + "levelperso");
			ES2.Save<int>(stuff2.nitro, num_2 + "nitroperso");
			yield return new WaitForEndOfFrame();
			num_2++;
		}

        ES2.Save<int>(ilvl, "ilvl");
        ES2.Save<float>(atk, "atk");
        ES2.Save<float>(def, "def");
        ES2.Save<float>(mtk, "mtk");
        ES2.Save<int>(item_stuff, "item_stuff");
        ES2.Save<int>(item_bag, "item_bag");
        ES2.Save<int>(fakeloot, "fakeloot");
        yield return new WaitForEndOfFrame();
        ES2.Save<int>(this.lvl, "lvlb");
        ES2.Save<int>(inlevel, "inlevel");
        Debug.Log("SAVE FINISH");
    }

    /// <summary>
    /// Divides by 1000 until the value is below 1000, counting the steps to pick a suffix, with X
    /// past the last entry. When the input exceeds 1000, one-digit results get two decimals and
    /// two-digit results one. Examples: 1500 becomes 1.5, which n0 formats as "2", so the result is
    /// "1.50 K"; 25300 becomes "25.3 K"; exactly 1000 stays "1 K".
    /// </summary>
    public string txt_int(float txt)
    {
        float original = txt;
        this.myNum = new List<string>();
        this.myNum.Add(string.Empty);
        this.myNum.Add("K");
        this.myNum.Add("M");
        this.myNum.Add("B");
        this.myNum.Add("T");
        this.myNum.Add("G");
        this.myNum.Add("Q");
        this.myNum.Add("S");
        this.myNum.Add("A");
        this.myNum.Add("H");
        this.myNum.Add("W");
        this.myNum.Add("Z");
        this.myNum.Add("E");
        this.myNum.Add("D");
        string suffix = string.Empty;
        int num = 0;
        while (txt >= 1000f)
        {
            txt /= 1000f;
            num++;
        }
        if (this.myNum.Count <= num)
        {
            suffix = "X";
        }
        else
        {
             suffix = this.myNum[num];          
        }
        string str = txt.ToString("n0");
        if (txt == 0f)
        {
            str = "0";
        }
        if (original > 1000f)
        {
            if (str.Length == 1)
            {
                str = txt.ToString("n2");
            }
            if (str.Length == 2)
            {
                str = txt.ToString("n1");
            }
        }       
      
        return string.Format("{0} {1}", str, suffix);
    }
    /// <summary>
    /// num2 and num_2 scale inlevel below 10 and count the divisions, e.g. inlevel 250 gives num2
    /// 2.5 and num_2 2. Bot_life uses num2 and Boss_atk uses num_2.
    /// </summary>
    public float Calcul(cc kind)
    {
        float result = 0;

        float num = 1;
        float num2 = GameManager.me.inlevel;
        int num_2 = 0;
        while (num2 >= 10f)
        {
            num2 /= 10f;
            num_2++;
        }
        switch (kind)
        {
            case cc.Player_life:
                if (me.perso.Count != 0)
                {
                    // Example: hero def 2, level 3 and ilvl 1 give 100 + 300 + 400 + 1000 = 1800.
                    me.life = 100 + (me.perso[me.inperso].def + 1) * 100 + (me.perso[me.inperso].level + 1) * 100 + (me.ilvl) * 1000 ;
                    result = life;
                }
      
            break;

            // Example: hero level 1, atk 2 and inweapon 1 give num = 1 + 2 + 3 = 6, doubled to 12.
            // If atk, mtk and def sum to 0, dmg is 12 × 2 = 24, plus a random integer from -2 to 1
            // (the int Range excludes its maximum). With inweapon 0 the Range call returns 0.
            case cc.Player_dmg:
                if (GameManager.me.perso.Count > GameManager.me.inperso)
                {
                    num += GameManager.me.perso[GameManager.me.inperso].level + 1;
                    num += GameManager.me.perso[GameManager.me.inperso].atk + 1;
                }
                num *= GameManager.me.inweapon + 1;
                float dmg = GameManager.me.atk + GameManager.me.mtk + GameManager.me.def + num;

                dmg *= GameManager.me.inweapon + 1;
                dmg += UnityEngine.Random.Range(GameManager.me.inweapon * -2, 2 * GameManager.me.inweapon);
                if (this.factor_degat_multiple != 1)
                {
                    dmg += this.factor_degat_multiple;
                    this.factor_degat_multiple = 1;
                    Debug.Log("MULTIPLE");
                }
                result = dmg;
      
            break;
            case cc.Boss_atk:
                // Example: def 0 and inlevel 250 (num_2 2) give 251 × 3 × 10 = 7530.
                num2 = GameManager.me.def + (GameManager.me.inlevel + 1) * (num_2 + 1) * 10;
                num2 = Mathf.Abs(num2);
                if (num2 < 0f)
                {
                    num2 += UnityEngine.Random.Range(15, 30);
                }
                
                result = num2;
            break;
            // Player damage, which also uses up any factor_degat_multiple, times a random integer
            // from 10 + inlevel to 24 + inlevel, plus def.
            case cc.Boss_Life:
                result = Calcul(cc.Player_dmg)
                    * UnityEngine.Random.Range(10 + GameManager.me.inlevel, 25 + GameManager.me.inlevel) + def;
            break;
            case cc.Bot_life:
                // num2 is a float, so this is the float Range, which includes its maximum, e.g.
                // 2.5 to 7.5 at level 250.
                result = Calcul(cc.Player_dmg) * UnityEngine.Random.Range(2 + num2, 5 + num2);
            break;
             
            case cc.Bot_atk:
                // Integer Range, so the multiplier runs from 75 to 149.
                result = (GameManager.me.inlevel + 1) * UnityEngine.Random.Range(75, 150);
            break;
        }
        return  result;
    }
}
