/*
 * Shows a Loot as a draggable UI card and turns moves between shop and non-shop DropZones into
 * purchases or sales. Update hides the card outside a horizontal band and blocks dragging
 * unaffordable shop items. Dragging leaves an empty placeholder in the layout that tracks the
 * pointer's x. On release, the card takes the placeholder's slot.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Item : MonoBehaviour,IDragHandler,IEventSystemHandler,IPointerDownHandler,IBeginDragHandler,IEndDragHandler
{
	public int iam;
	public bool can_use;
	public bool isskill;
	[SerializeField]
	public Text txtname;
	[SerializeField]
	public Text txtdescription;
	public Text txt_stat;
	[SerializeField]
	public Image img;
	[SerializeField]
	public Image img_stat;
	
	public Loot loot;
	public Image imgatk;
	public Image imgdef;
	public Image imgmtk;
	public Image imgpri;
	public Image imgback;
	public Text txtatk;
	public Text txtdef;
	public Text txtmtk;
	public Text txtpri;
	public bool canmove;
	public DropZone drop;
	public DropZone lastdrop;
	public Image[] mono;
	public Text[] alltxt;
	public bool only_img;
	public Vector3 vv;
	public bool Candrag= true;
	public Transform parentToReturnTo;
	public Transform placeholderParent;
	public GameObject placeholder;
	public bool result_craft;
	void Start ()
	{
		// Gathered once here, so children added later are not toggled by Update.
		mono = this.gameObject.GetComponentsInChildren<Image>();
		alltxt = this.gameObject.GetComponentsInChildren<Text>();
		this.transform.localScale = Vector3.one;
		// Only imgatk is tested, so the other three icons must be set whenever it is.
		if(imgatk!=null){
		imgatk.sprite = invo.me.type[0];
		imgdef.sprite = invo.me.type[1];
		imgmtk.sprite = invo.me.type[2];
		imgpri.sprite = invo.me.type[3];
		}
		if(imgback!=null)
			imgback.color = invo.me.color[(int)loot.rare];
		if(txtatk!=null)
		{
			txtatk.text = GameManager.me.txt_int(loot.atk).ToString();
			txtdef.text = GameManager.me.txt_int(loot.def).ToString();
			txtmtk.text = GameManager.me.txt_int(loot.mtk).ToString();
			txtpri.text = GameManager.me.txt_int(loot.cost).ToString();
		}
		drop = this.gameObject.GetComponentInParent<DropZone>();
		// Starting with both equal means check_change sees no move until drop changes.
		lastdrop = drop;
		if(txtname!=null)
		{
			txtname.text = loot.rname;
			txtname.color = invo.me.color[(int)loot.rare];
		}
		iam = loot.iam;
		img.sprite = loot.icon;
		

	}
	public void check_change()
	{
		Debug.Log("check_change");
		// Leaving a shop zone for a non-shop zone is a purchase; money is not checked here, as
		// Update's Candrag gate stops unaffordable drags.
		if(lastdrop.shop && !drop.shop)
			{
				Debug.Log("Check buy");
				invo.me.money-=loot.cost;
				invo.me.Info2("buy"+loot.rname+" for +"+loot.cost);
				invo.me.son_sell.Play();
				drop.refresh();
				if(placeholder!=null) Destroy(placeholder);
			}else if(!lastdrop.shop && drop.shop)
			{
				Debug.Log("Check sell");
				// Without can_sell the card stays and nothing is paid, yet lastdrop still updates
				// below.
				if(invo.me.can_sell)
				{
					invo.me.son_sell.Play();
				invo.me.money+=loot.sell;
				invo.me.Info2("Sell "+loot.rname+" for +"+loot.sell);
				drop.refresh();
				if(placeholder!=null) Destroy(placeholder);
				Destroy(gameObject);
				}
			}
		// Set in every branch, so the next call compares against the zone now held.
		lastdrop= drop;
	}
	// Update is called once per frame
	void Update ()
	{
		if(only_img)return;
		vv = this.transform.position;
		
		// fake_occlusion.x is the right limit and .y the left; with (800, -50), a card at x 900
		// hides.
		if(vv.x>invo.me.fake_occlusion.x || vv.x < invo.me.fake_occlusion.y)
		{
			
			foreach(Image i in mono)i.enabled = false;
			foreach(Text i in alltxt)i.enabled = false;

			
		}else
		{
			foreach(Image i in mono)i.enabled = true;
			foreach(Text i in alltxt)i.enabled = true;
			

		}
		// In a shop, money 40 against cost 50 makes Candrag false.
		if(drop.shop)
		{
			if(invo.me.money>=loot.cost)
			{
				Candrag = true;
			}else
			{
				Candrag = false;
			}
		}else
		{
			Candrag =true;
		}
	}

	public void OnBeginDrag (PointerEventData eventData){
		
		if(only_img)return;
		
		// If any gate stops here, no placeholder is made, and OnDrag and OnEndDrag then return
		// early.
		if(!drop.candrag ) return;
		
		Debug.Log("OnBeginDrag"+Candrag);
		if(!Candrag) return;
		placeholder = new GameObject();
		placeholder.transform.SetParent(this.transform.parent);
		
		// The placeholder copies the card's preferred size with no flex, holding its space in the
		// layout.
		LayoutElement le = placeholder.AddComponent<LayoutElement>();
		le.preferredWidth = this.GetComponent<LayoutElement>().preferredWidth;
		le.preferredHeight = this.GetComponent<LayoutElement>().preferredHeight;
		le.flexibleWidth = 0;
		le.flexibleHeight = 0;
		
		placeholder.transform.SetSiblingIndex(this.transform.GetSiblingIndex());
		parentToReturnTo = this.transform.parent;
		
		placeholderParent = parentToReturnTo;

		// Moving to the grandparent takes the card out of its layout group, and disabling raycasts
		// lets the pointer reach zones underneath.
		this.transform.SetParent(this.transform.parent.parent);
		
		GetComponent<CanvasGroup>().blocksRaycasts = false;
	}




	
	public void OnDrag(PointerEventData eventData){
		if(placeholder==null) return;
		if(only_img)return;
		this.transform.position = eventData.position;
		
		if(placeholder.transform.parent != placeholderParent)
			placeholder.transform.SetParent(placeholderParent);
		// Picks the first child whose x is right of the card; the placeholder counts as a child,
		// so if it sits before that child the index drops by one, e.g. placeholder at 1 passing
		// child 3 gives 2.
		int newSiblingIndex = placeholderParent.childCount;
		for (int i=0; i<placeholderParent.childCount; i++) {
			
			if(this.transform.position.x <placeholderParent.GetChild(i).position.x)
			{
				
				newSiblingIndex = i;
				
				if (placeholder.transform.GetSiblingIndex() < newSiblingIndex) {
					newSiblingIndex--;
				}
				
				break;
			}
		}
		placeholder.transform.SetSiblingIndex(newSiblingIndex);
	}


	public void OnEndDrag(PointerEventData eventData){
		if(placeholder==null) return;
		if(only_img)return;
		
		Debug.Log("OnEndDrag");
		this.transform.SetParent(parentToReturnTo);
		
		// The card takes the placeholder's slot before the placeholder is destroyed.
		this.transform.SetSiblingIndex(placeholder.transform.GetSiblingIndex());
		GetComponent<CanvasGroup>().blocksRaycasts = true;
		
		
		Destroy(placeholder);
		// Craft results call craft_finish instead of global_change, and clearing the flag makes it
		// fire once.
		if(result_craft){
			invo.me.craft_finish(); result_craft = false;
		}else
		{
			invo.me.global_change();
		}
		drop.refresh();
	}



	public void OnPointerDown(PointerEventData eventData){
		if(result_craft)
		{
			invo.me.craft_finish(); result_craft = false;

			// Clicking a craft result finishes it and moves it to the hand zone without dragging.
			this.transform.SetParent(invo.me.zone_hand.transform);
		}
	}
}
