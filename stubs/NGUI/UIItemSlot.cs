// Stand-in for NGUI: the base of clickable item slots.
using UnityEngine;

public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;
	public static InvGameItem mDraggedItem;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	/// <summary>
	/// A click only swaps the held item with the slot's; NGUI's slot also handles dragging and
	/// plays sounds.
	/// </summary>
	protected void OnClick() { mDraggedItem = Replace(mDraggedItem); }

	protected void Update()
	{
		if (label == null) return;
		InvGameItem item = observedItem;
		label.text = item != null ? item.name : "";
	}
}
