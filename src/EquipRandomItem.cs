using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Example script that shows how to equip a random item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Only the first database list is drawn from.
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int maxQuality = 12;
		int index = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[index];

		// The item's list position is passed as its ID.
		InvGameItem gameItem = new InvGameItem(index, baseItem);
		
		// Starting quality is going to be random
		gameItem.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);

		// Random item level
		gameItem.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		
		// Finally, equip the item
		equipment.Equip(gameItem);
	}
}
