using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Inventory manager: the bag (zone_hand), the equipment (zone_stuff), the shop and the craft
/// zones hold Item cards. The bag and the equipment are kept as loot ids in
/// GameManager.item_bag/item_stuff (saved by saveProgress), equipped cards make GameManager
/// atk/def/mtk, and money follows GameManager.money.
/// </summary>
public class invo : MonoBehaviour
{
	public static invo me;

	// Rarity of a loot; color holds one colour per value, in this order.
	public enum rare { common, uncommon, rare, epic, legendary }

	[Header("MONEY")]
	// Float because loot prices are floats; GameManager.money gets the whole part.
	public float money;
	public bool can_sell = true;
	public AudioSource son_sell;

	[Header("LOOK")]
	// Icons of the card stats: 0 atk, 1 def, 2 mtk, 3 price.
	public Sprite[] type = new Sprite[4];
	public Color[] color = {
		new Color(1f, 1f, 1f, 1f),
		new Color(0.2f, 0.8f, 0.2f, 1f),
		new Color(0.2f, 0.4f, 1f, 1f),
		new Color(0.6f, 0.2f, 0.8f, 1f),
		new Color(1f, 0.55f, 0f, 1f) };
	// Cards right of x or left of y are hidden (Item.Update).
	public Vector2 fake_occlusion = new Vector2(100000f, -100000f);

	[Header("ZONES")]
	public GameObject inventaire;		// the inventory window TryOpen shows
	public GameObject zone_hand;		// the bag
	public GameObject zone_stuff;		// equipped cards
	public GameObject zone_shop;		// DropZone with shop on
	public GameObject zone_craft;		// two cards here offer a better one in zone_result
	public GameObject zone_result;
	public GameObject card;				// card prefab: Item, CanvasGroup, LayoutElement, Image img
	public int shop_count = 5;

	[Header("LOOT")]
	// Every loot prefab (a Loot each), weakest first; a Loot's id is its number.
	public List<GameObject> all = new List<GameObject>();

	[Header("GUI")]
	public Text txt_info;
	public Text txt_money;
	public Text txt_atk, txt_def, txt_mtk;

	bool built;
	bool dirty;
	bool synced_once;
	int synced;
	Item result;
	List<Item> gone = new List<Item>();

	void Awake ()
	{
		me = this;
		if(son_sell == null) son_sell = GetComponent<AudioSource>();
	}

	void Start ()
	{
		sync_money();
	}

	void Update ()
	{
		sync_money();
		if(txt_money != null && GameManager.me != null)
			txt_money.text = GameManager.me.txt_int(money);
	}

	void LateUpdate ()
	{
		// Cards moved this frame (craft result clicked into the bag) are counted once, then saved.
		if(dirty)
		{
			dirty = false;
			// A trade of this frame reaches GameManager.money before saveProgress writes it.
			sync_money();
			recount();
			if(GameManager.me != null)
				GameManager.me.StartCoroutine(GameManager.me.saveProgress());
		}
		gone.Clear();
	}

	/// <summary>
	/// A trade here changes money: GameManager.money takes it. A change made by the game
	/// (GameManager.money alone) comes back here. Use.cs adds to both, which is the same change.
	/// </summary>
	void sync_money ()
	{
		if(GameManager.me == null) return;
		if(!synced_once)
		{
			money = GameManager.me.money;
			synced_once = true;
		}
		else if((int)money != synced)
		{
			GameManager.me.money = (int)money;
		}
		else if(GameManager.me.money != synced)
		{
			money = GameManager.me.money;
		}
		synced = GameManager.me.money;
	}

	//------------------------------
	// open
	//------------------------------
	public void TryOpen ()
	{
		Debug.Log("TryOpen");
		if(inventaire != null) inventaire.SetActive(true);
		if(all.Count == 0) find_loot_in_scene();
		sync_money();

		// Without the card prefab and the bag there is no window to fill; the ids stay as saved.
		if(!built && card != null && zone_hand != null)
		{
			built = true;
			// The bag and the equipment come back from the saved ids.
			foreach(int id in bag_list()) make_card(id, zone_hand);
			foreach(int id in stuff_list()) make_card(id, zone_stuff);
			if(zone_shop != null && cards(zone_shop).Count == 0)
			{
				for(int i=0;i<shop_count;i++) make_card(random_loot(), zone_shop);
			}
		}
		recount();
	}

	// Without a list in the inspector, the loot made in the scene (Generation) is the list.
	void find_loot_in_scene ()
	{
		List<Loot> found = new List<Loot>(FindObjectsOfType<Loot>());
		found.Sort((a, b) => a.id.CompareTo(b.id));
		foreach(Loot l in found) all.Add(l.gameObject);
	}

	//------------------------------
	// message
	//------------------------------
	public void Info2 (string s)
	{
		Debug.Log("Info: " + s);
		if(txt_info == null) return;
		txt_info.text = s;
		CancelInvoke("clear_info");
		Invoke("clear_info", 3f);
	}

	void clear_info ()
	{
		if(txt_info != null) txt_info.text = string.Empty;
	}

	//------------------------------
	// loot
	//------------------------------
	/// <summary>
	/// A random loot near the player's item level goes to the bag.
	/// </summary>
	public void drop_loot ()
	{
		int id = random_loot();
		if(id < 0) return;
		drop_this_loot(id);
	}

	public void drop_this_loot (int id)
	{
		Loot l = find_loot(id);
		if(l == null)
		{
			Debug.Log("no loot " + id);
			return;
		}
		if(built)
		{
			make_card(l.id, zone_hand);
		}else
		{
			// The window was never opened: the id waits in the saved bag for TryOpen.
			bag_list().Add(l.id);
		}
		Info2("Loot " + l.rname);
		dirty = true;
	}

	// Same rule as instance_Random.bylvl: an entry of all from ilvl-10 to ilvl+9, clamped.
	int random_loot ()
	{
		if(all.Count == 0) find_loot_in_scene();
		if(all.Count == 0) return -1;
		int max = GameManager.me != null ? GameManager.me.ilvl : 0;
		int k = Mathf.Clamp(Random.Range(max - 10, max + 10), 0, all.Count - 1);
		return all[k].GetComponent<Loot>().id;
	}

	Loot find_loot (int id)
	{
		foreach(GameObject go in all)
		{
			if(go == null) continue;
			Loot l = go.GetComponent<Loot>();
			if(l != null && l.id == id) return l;
		}
		if(id >= 0 && id < all.Count && all[id] != null) return all[id].GetComponent<Loot>();
		return null;
	}

	Item make_card (int id, GameObject zone)
	{
		Loot l = find_loot(id);
		if(l == null || zone == null || card == null) return null;
		GameObject go = Instantiate(card);
		go.name = "card " + l.rname;
		// Item.Start reads its DropZone from its parent, so the parent comes first.
		go.transform.SetParent(zone.transform);
		go.SetActive(true);
		Item it = go.GetComponent<Item>();
		it.loot = l;
		return it;
	}

	List<Item> cards (GameObject zone)
	{
		List<Item> list = new List<Item>();
		if(zone == null) return list;
		// Direct children only: a dragged card sits on the window, outside every zone.
		for(int i=0;i<zone.transform.childCount;i++)
		{
			Item it = zone.transform.GetChild(i).GetComponent<Item>();
			if(it != null && it.loot != null && !gone.Contains(it)) list.Add(it);
		}
		return list;
	}

	List<int> bag_list ()
	{
		if(GameManager.me == null) return new List<int>();
		if(GameManager.me.item_bag == null) GameManager.me.item_bag = new List<int>();
		return GameManager.me.item_bag;
	}

	List<int> stuff_list ()
	{
		if(GameManager.me == null) return new List<int>();
		if(GameManager.me.item_stuff == null) GameManager.me.item_stuff = new List<int>();
		return GameManager.me.item_stuff;
	}

	//------------------------------
	// change
	//------------------------------
	/// <summary>
	/// After a card moved: recount bag, equipment and stats, and save at the end of the frame.
	/// </summary>
	public void global_change ()
	{
		recount();
		dirty = true;
	}

	void recount ()
	{
		if(!built || GameManager.me == null) return;

		// Equipment makes the stats; they are replaced, not added to.
		float a = GameManager.me.atk, d = GameManager.me.def, m = GameManager.me.mtk;
		if(zone_stuff != null)
		{
			a = 0; d = 0; m = 0;
			List<int> stuff = stuff_list();
			stuff.Clear();
			foreach(Item it in cards(zone_stuff))
			{
				a += it.loot.atk;
				d += it.loot.def;
				m += it.loot.mtk;
				stuff.Add(it.loot.id);
			}
			GameManager.me.atk = a;
			GameManager.me.def = d;
			GameManager.me.mtk = m;
		}

		// Cards waiting in the craft zone still belong to the bag.
		List<int> bag = bag_list();
		bag.Clear();
		foreach(Item it in cards(zone_hand)) bag.Add(it.loot.id);
		foreach(Item it in cards(zone_craft)) bag.Add(it.loot.id);

		check_craft();

		if(txt_atk != null) txt_atk.text = GameManager.me.txt_int(a);
		if(txt_def != null) txt_def.text = GameManager.me.txt_int(d);
		if(txt_mtk != null) txt_mtk.text = GameManager.me.txt_int(m);
	}

	//------------------------------
	// craft
	//------------------------------
	// Two cards in zone_craft offer the loot after the better one (next entry of all) in
	// zone_result; taking it (drag or click) is craft_finish.
	void check_craft ()
	{
		if(zone_craft == null || zone_result == null) return;
		List<Item> ins = cards(zone_craft);
		if(ins.Count >= 2)
		{
			int k = Mathf.Max(index_of(ins[0].loot), index_of(ins[1].loot));
			int id = all[Mathf.Min(k + 1, all.Count - 1)].GetComponent<Loot>().id;
			if(result != null && result.result_craft && result.loot.id == id) return;
			drop_result();
			result = make_card(id, zone_result);
			if(result != null) result.result_craft = true;
		}else
		{
			drop_result();
		}
	}

	void drop_result ()
	{
		if(result != null && result.result_craft)
		{
			gone.Add(result);
			Destroy(result.gameObject);
		}
		result = null;
	}

	int index_of (Loot l)
	{
		for(int i=0;i<all.Count;i++)
			if(all[i] != null && all[i].GetComponent<Loot>() == l) return i;
		return Mathf.Clamp(l.id, 0, all.Count - 1);
	}

	/// <summary>
	/// The craft result was taken: the two cards in the craft zone are used up.
	/// </summary>
	public void craft_finish ()
	{
		if(zone_craft != null)
		{
			List<Item> ins = cards(zone_craft);
			for(int i=0;i<ins.Count && i<2;i++)
			{
				gone.Add(ins[i]);
				Destroy(ins[i].gameObject);
			}
		}
		if(result != null) Info2("Craft " + result.loot.rname);
		result = null;
		dirty = true;
	}
}
