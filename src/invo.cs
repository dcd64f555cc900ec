using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Inventory manager: the bag (zone_hand), the equipment (zone_stuff) and the shop hold Item cards.
/// The bag and the equipment are kept as loot ids in GameManager.item_bag/item_stuff, equipped
/// cards make GameManager atk/def/mtk, and a trade's money goes to GameManager.money.
/// </summary>
public class invo : MonoBehaviour
{
	public static invo me;

	// Rarity of a loot; color holds one colour per value, in this order.
	public enum rare { common, uncommon, rare, epic, legendary }

	// Float because loot prices are floats; read from GameManager.money when the window opens.
	public float money;
	public bool can_sell = true;
	public AudioSource son_sell;

	// Icons of the card stats: 0 atk, 1 def, 2 mtk, 3 price.
	public Sprite[] type;
	public Color[] color = {
		new Color(1f, 1f, 1f, 1f),
		new Color(0.2f, 0.8f, 0.2f, 1f),
		new Color(0.2f, 0.4f, 1f, 1f),
		new Color(0.6f, 0.2f, 0.8f, 1f),
		new Color(1f, 0.55f, 0f, 1f) };
	// Cards right of x or left of y are hidden (Item.Update).
	public Vector2 fake_occlusion;

	public GameObject inventaire;		// the window TryOpen shows; the zones are its children
	public GameObject zone_hand;		// the bag
	public GameObject zone_stuff;		// equipped cards
	public GameObject zone_shop;		// DropZone with shop on
	public GameObject card;				// card prefab: Item, CanvasGroup, LayoutElement, Image img
	public int shop_count = 5;

	// Every loot (a Loot each), weakest first; empty, it takes the loot made in the scene (Generation).
	public List<GameObject> all;

	public Text txt_info;

	bool built;

	void Awake ()
	{
		me = this;
	}

	public void TryOpen ()
	{
		inventaire.SetActive(true);
		money = GameManager.me.money;
		if(built) return;
		built = true;
		find_all();
		// The bag and the equipment come back from the saved ids.
		foreach(int id in GameManager.me.item_bag) make_card(find(id), zone_hand);
		foreach(int id in GameManager.me.item_stuff) make_card(find(id), zone_stuff);
		for(int i=0;i<shop_count;i++) make_card(random_loot(), zone_shop);
	}

	void find_all ()
	{
		if(all.Count > 0) return;
		foreach(Loot l in FindObjectsOfType<Loot>()) all.Add(l.gameObject);
		all.Sort((a, b) => a.GetComponent<Loot>().id.CompareTo(b.GetComponent<Loot>().id));
	}

	public void Info2 (string s)
	{
		if(txt_info != null) txt_info.text = s;
	}

	// A random loot near the player's item level goes to the bag.
	public void drop_loot ()
	{
		find_all();
		drop_this_loot(random_loot().id);
	}

	public void drop_this_loot (int id)
	{
		GameManager.me.item_bag.Add(id);
		if(built) make_card(find(id), zone_hand);
		Info2("Loot " + find(id).rname);
		save();
	}

	// Same rule as instance_Random.bylvl: an entry of all from ilvl-10 to ilvl+9, clamped.
	Loot random_loot ()
	{
		int ilvl = GameManager.me.ilvl;
		return all[Mathf.Clamp(Random.Range(ilvl - 10, ilvl + 10), 0, all.Count - 1)].GetComponent<Loot>();
	}

	Loot find (int id)
	{
		foreach(GameObject go in all)
			if(go.GetComponent<Loot>().id == id) return go.GetComponent<Loot>();
		return null;
	}

	void make_card (Loot l, GameObject zone)
	{
		GameObject go = Instantiate(card, zone.transform);
		go.name = "card" + l.id;
		go.GetComponent<Item>().loot = l;
	}

	/// <summary>
	/// A card moved: money, bag, equipment and stats go to GameManager and are saved.
	/// </summary>
	public void global_change ()
	{
		GameManager gm = GameManager.me;
		gm.money = (int)money;
		gm.item_bag.Clear();
		foreach(Item it in zone_hand.GetComponentsInChildren<Item>()) gm.item_bag.Add(it.loot.id);
		// Equipment makes the stats; they are replaced, not added to.
		gm.item_stuff.Clear();
		gm.atk = gm.def = gm.mtk = 0;
		foreach(Item it in zone_stuff.GetComponentsInChildren<Item>())
		{
			gm.item_stuff.Add(it.loot.id);
			gm.atk += it.loot.atk;
			gm.def += it.loot.def;
			gm.mtk += it.loot.mtk;
		}
		save();
	}

	// One drag calls global_change up to three times: the last save started is the one that runs.
	void save ()
	{
		GameManager.me.StopCoroutine("saveProgress");
		GameManager.me.StartCoroutine("saveProgress");
	}

	// No recipe of this game's scenes makes a craft result: a taken one is a change like any other.
	public void craft_finish ()
	{
		global_change();
	}
}
