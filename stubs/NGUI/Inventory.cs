// Stand-in for NGUI: the inventory items, databases, equipment and storage.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Shoulders, Bracers, Boots, Trinket }
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 1;
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Junk, Broken, Worn, Plain, Sturdy, Fine, Superior, Rare, Enchanted, Heroic, Epic, Legendary }
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;
	public InvBaseItem baseItem { get; }
	public string name { get { return baseItem != null ? baseItem.name : null; } }

	/// <summary>
	/// The id is ignored here; NGUI's item keeps it and looks up its base item through the
	/// database.
	/// </summary>
	public InvGameItem(int id, InvBaseItem bi) { baseItem = bi; }
}

public class InvDatabase : MonoBehaviour
{
	public static List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	protected void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	protected void OnDisable() { list.Remove(this); }

	/// <summary>
	/// Indexes the first database's list directly by id; NGUI splits the id into a database ID in
	/// the upper 16 bits and an item ID in the lower bits.
	/// </summary>
	public static InvBaseItem FindByID(int id)
	{
		list.RemoveAll(d => d == null);
		if (list.Count == 0) return null;
		List<InvBaseItem> it = list[0].items;
		return id >= 0 && id < it.Count ? it[id] : null;
	}
}

public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip(InvGameItem item)
	{
		return item != null && item.baseItem != null ? Replace(item.baseItem.slot, item) : item;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return mItems.TryGetValue(slot, out item) ? item : null;
	}

	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (slot == InvBaseItem.Slot.None || item != null && (item.baseItem == null || item.baseItem.slot != slot)) return item;
		InvGameItem prev = GetItem(slot);
		mItems[slot] = item;
		List<InvAttachmentPoint> points = new List<InvAttachmentPoint>();
		Collect(transform, slot, points);
		foreach (InvAttachmentPoint p in points) p.Attach(item != null ? item.baseItem.attachment : null);
		return prev;
	}

	static void Collect(Transform t, InvBaseItem.Slot slot, List<InvAttachmentPoint> points)
	{
		InvAttachmentPoint c = t.gameObject.GetComponent<InvAttachmentPoint>();
		if (c != null && c.slot == slot) points.Add(c);
		for (int i = 0; i < t.childCount; i++) Collect(t.GetChild(i), slot, points);
	}
}

public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	readonly List<InvGameItem> mItems = new List<InvGameItem>();

	public InvGameItem GetItem(int i) { return i >= 0 && i < maxItemCount && i < mItems.Count ? mItems[i] : null; }

	public InvGameItem Replace(int i, InvGameItem item)
	{
		if (i < 0 || i >= maxItemCount) return item;
		while (mItems.Count <= i) mItems.Add(null);
		InvGameItem prev = mItems[i];
		mItems[i] = item;
		return prev;
	}
}
