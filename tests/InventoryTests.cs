/*
 * Builds the inventory scene through the host and drives it with host commands. One frame runs the
 * inventory scripts' Awake and Start, and clicks reach a slot or the random-item button through
 * SendMessage("OnClick"). The tests read results from InvEquipment and from the static
 * UIItemSlot.heldItem, which Fresh resets.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The inventory scripts, run on the host's inventory scene.
public class InventoryTests : Fresh
{
	static InvEquipment Inventory()
	{
		Host.Load("Inventory");
		return UnityEngine.Object.FindObjectOfType<InvEquipment>();
	}

	[Fact]
	public void EquipItemsEquipsKnownIdsWarnsOfUnknownAndGoes()
	{
		InvEquipment eq = Inventory();
		StringWriter console = new StringWriter();
		// Debug writes warnings to standard error, so error output is captured for one frame and
		// restored before the asserts.
		TextWriter error = Console.Error;
		Console.SetError(console);
		Run("frames 1");
		Console.SetError(error);
		InvGameItem sword = eq.GetItem(InvBaseItem.Slot.Weapon), helmet = eq.GetItem(InvBaseItem.Slot.Head);
		Assert.Equal("Sword", sword.baseItem.name);
		Assert.InRange(sword.itemLevel, 1, 10);
		// 0 to 11 covers all twelve Quality values.
		Assert.InRange((int)sword.quality, 0, 11);
		Assert.InRange(helmet.itemLevel, 2, 4);
		Assert.Null(eq.GetItem(InvBaseItem.Slot.Shield));
		Assert.Contains("Warning: Can't resolve the item ID of 9", console.ToString());
		// EquipItems removes itself once it has equipped its list.
		Assert.Null(eq.GetComponent<EquipItems>());
	}

	[Fact]
	public void EquipItemsAddsEquipmentWhenMissingAndGoesWithAnEmptyList()
	{
		Inventory();
		// Objects made after Load join the scene and get Awake and Start at the next frame, like
		// the scene's own.
		GameObject bare = new GameObject("Bare"), empty = new GameObject("Empty");
		bare.AddComponent<EquipItems>().itemIDs = new int[] { 1 };
		empty.AddComponent<EquipItems>().itemIDs = new int[0];
		Run("frames 1");
		Assert.Equal("Buckler", bare.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Shield).baseItem.name);
		Assert.Null(empty.GetComponent<EquipItems>());
		// With an empty list, no InvEquipment is added; the script just goes.
		Assert.Null(empty.GetComponent<InvEquipment>());
	}

	[Fact]
	public void RandomItemIsEquippedFromTheFirstDatabase()
	{
		InvEquipment eq = Inventory();
		Run("frames 1");
		InvGameItem[] before = { eq.GetItem(InvBaseItem.Slot.Weapon), eq.GetItem(InvBaseItem.Slot.Shield), eq.GetItem(InvBaseItem.Slot.Head) };
		Run("click RandomItem");
		InvGameItem item = null;
		foreach (InvBaseItem.Slot s in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Head })
			if (Array.IndexOf(before, eq.GetItem(s)) < 0) item = eq.GetItem(s);
		// Item ids equal their positions in the database, so items[item.id] must be the very base
		// item.
		Assert.Same(InvDatabase.list[0].items[item.id], item.baseItem);
		Assert.InRange(item.itemLevel, item.baseItem.minItemLevel, item.baseItem.maxItemLevel);
		InvDatabase.list[0].items.Clear();
		Run("click RandomItem");
		GameObject.Find("RandomItem").GetComponent<EquipRandomItem>().equipment = null;
		Run("click RandomItem");
		// Neither an empty database nor a missing equipment changes what is equipped.
		Assert.Same(item, eq.GetItem(item.baseItem.slot));
	}

	[Fact]
	public void SlotClickSwapsTheHeldItemAndRefusesAnotherSlotsItem()
	{
		Inventory();
		Run("frames 1", "click Weapon");
		UILabel weapon = GameObject.Find("Weapon").GetComponent<UILabel>();
		Assert.Equal("Sword", UIItemSlot.heldItem.baseItem.name);
		// OnClick refreshes the label at once, so no frame is needed to see the slot emptied.
		Assert.Equal("", weapon.text);
		Run("click Shield");
		// Replace hands back an item meant for another slot, so the Sword stays held and the
		// Shield slot stays empty.
		Assert.Equal("Sword", UIItemSlot.heldItem.baseItem.name);
		Assert.Equal("", GameObject.Find("Shield").GetComponent<UILabel>().text);
		Run("click Weapon");
		Assert.Null(UIItemSlot.heldItem);
		Assert.Equal("Sword", weapon.text);
		GameObject.Find("Head").GetComponent<UIEquipmentSlot>().equipment = null;
		// With no equipment, the Head slot keeps nothing and hands the held Sword back, even after
		// a frame's label refresh.
		Run("click Weapon", "click Head", "frames 1");
		Assert.Equal("Sword", UIItemSlot.heldItem.baseItem.name);
		Assert.Equal("", GameObject.Find("Head").GetComponent<UILabel>().text);
	}
}
