using UnityEngine;

/// <summary>
/// Clickable item slot -- displays item icon, rarity, stack size, and when OnTooltip() gets called
/// displays a pretty tooltip.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	/// <summary>
	/// Chooses which equipment entry this slot shows and swaps.
	/// </summary>
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Get the observed item -- inventory in this case.
	/// </summary>

	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	/// <summary>
	/// Convenience function that retrieves an item from the source.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		// Without equipment, the offered item is handed straight back, so nothing changes hands.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
