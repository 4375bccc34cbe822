using UnityEngine;

/// <summary>
/// Item slot specifically set to represent an equipped item.
/// The only job of this class is to specify the actual inventory at this time.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// With no equipment attached, the slot shows as empty.
	/// </summary>
	protected override InvGameItem observedItem	{ get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no equipment attached, the item is handed back unchanged.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
