// Stand-in for NGUI's inventory classes that the example scripts call, written from their callers;
// not NGUI itself.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Head }

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel, maxItemLevel;
}

public class InvGameItem
{
	public enum Quality { Broken, Cracked, Worn, Plain, Sturdy, Fine, Superior, Rare, Enchanted, Masterwork, Epic, Legendary }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;

	public InvGameItem(int id, InvBaseItem item) { this.id = id; baseItem = item; }
}

public class InvDatabase : MonoBehaviour
{
	// The scene's databases; each joins on Awake.
	public static List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake()
	{
		list.RemoveAll(db => db == null);
		list.Add(this);
	}

	// The item with that id in any database, or null.
	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
		{
			InvBaseItem item = db.items.Find(i => i.id == id);
			if (item != null) return item;
		}
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public void Equip(InvGameItem item) { Replace(item.baseItem.slot, item); }

	// Puts an item for that slot, or null, into it and returns what was there; an item for
	// another slot is handed back unchanged.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem old = GetItem(slot);
		items[slot] = item;
		return old;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		InvGameItem item;
		items.TryGetValue(slot, out item);
		return item;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	// The item held by the cursor.
	public static InvGameItem heldItem;
	public UILabel label;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void Update()
	{
		if (label != null) label.text = (observedItem != null) ? observedItem.baseItem.name : "";
	}

	// Swaps the held item with the slot's.
	void OnClick()
	{
		heldItem = Replace(heldItem);
		Update();
	}
}

public static class NGUITools
{
	// Both ends included.
	public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}
