using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A panel that takes Item cards: the bag, the equipment, the shop. A card dropped here gets this
/// zone as its drop and its new parent, then check_change decides a buy or a sale.
/// </summary>
public class DropZone : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
{
	// Cards leaving a shop zone are bought, cards entering one are sold.
	public bool shop;
	// Cards inside can be picked up only while this is true.
	public bool candrag = true;

	public void OnPointerEnter(PointerEventData eventData)
	{
		Item d = dragged(eventData);
		if(d == null) return;
		// The placeholder follows the pointer into this zone so the layout opens a slot here.
		d.placeholderParent = this.transform;
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		Item d = dragged(eventData);
		if(d == null) return;
		if(d.placeholderParent == this.transform)
			d.placeholderParent = d.parentToReturnTo;
	}

	public void OnDrop(PointerEventData eventData)
	{
		Item d = dragged(eventData);
		if(d == null) return;
		Debug.Log(d.gameObject.name + " dropped on " + gameObject.name);

		// OnEndDrag puts the card back under parentToReturnTo at the placeholder's index, so both
		// now point at this zone.
		d.parentToReturnTo = this.transform;
		d.placeholderParent = this.transform;
		if(d.placeholder.transform.parent != this.transform)
			d.placeholder.transform.SetParent(this.transform);

		d.drop = this;
		d.check_change();
	}

	// Only a card that really started its drag (it holds a placeholder) is taken.
	Item dragged(PointerEventData eventData)
	{
		if(eventData == null || eventData.pointerDrag == null) return null;
		Item d = eventData.pointerDrag.GetComponent<Item>();
		if(d == null || d.placeholder == null) return null;
		return d;
	}

	/// <summary>
	/// The zone's content changed: the inventory recounts bag, equipment and stats.
	/// </summary>
	public void refresh()
	{
		if(invo.me != null)
			invo.me.global_change();
	}
}
