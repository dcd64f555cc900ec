using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A panel that takes Item cards: the bag, the equipment, the shop. A card dropped here gets this
/// zone as its drop and its new parent, then check_change decides a buy or a sale.
/// </summary>
public class DropZone : MonoBehaviour, IDropHandler
{
	// Cards leaving a shop zone are bought, cards entering one are sold.
	public bool shop;
	// Cards inside can be picked up only while this is true.
	public bool candrag = true;

	public void OnDrop(PointerEventData eventData)
	{
		Item d = eventData.pointerDrag.GetComponent<Item>();
		// A card whose drag did not start (no money, zone locked) has no placeholder and stays.
		if(d == null || d.placeholder == null) return;
		// OnEndDrag puts the card under parentToReturnTo at the placeholder's index.
		d.parentToReturnTo = d.placeholderParent = transform;
		d.placeholder.transform.SetParent(transform);
		d.drop = this;
		d.check_change();
	}

	/// <summary>
	/// The zone's content changed: the inventory saves bag, equipment, stats and money.
	/// </summary>
	public void refresh()
	{
		invo.me.global_change();
	}
}
