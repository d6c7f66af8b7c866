using UnityEngine;

/// <summary>
/// Clickable item slot -- displays item icon, rarity, stack size, and when OnTooltip() gets called
/// displays a pretty tooltip.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	/// <summary>
	/// Index into the storage; it is both read and replaced at this position.
	/// </summary>
	public int slot = 0;

	/// <summary>
	/// Get the observed item -- inventory in this case.
	/// </summary>

	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	/// <summary>
	/// Convenience function that retrieves an item from the source.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		// Without storage, the offered item is handed straight back, so nothing changes hands.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
