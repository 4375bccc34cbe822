using UnityEngine;

/// <summary>
/// Simple example script of how items are equipped.
/// This script can be attached to any game object.
/// In the start of the game it will destroy itself after equipping the specified items.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		// With a null or empty list nothing is equipped, and the component is still removed.
		if (itemIDs != null && itemIDs.Length > 0)
		{
			// Make sure there is an equipment component
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();
			// Random.Range on ints excludes the maximum, so quality is 0 to 11.
			int maxQuality = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];

				// Resolve the item ID
				InvBaseItem baseItem = InvDatabase.FindByID(id);

				// IDs missing from the database are logged and skipped.
				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(id, baseItem);
					item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}

		// Remove the component after the game starts
		Destroy(this);
	}
}
