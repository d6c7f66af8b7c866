using UnityEngine;

/// <summary>
/// Simple script that will equip a random item whenever the object this script is on gets clicked.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Draws only from the first database, and the list index doubles as the item ID.
		var items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		const int maxQuality = 12;
		// The upper bound is exclusive, so the index always stays inside the list.
		var index = Random.Range(0, items.Count);
		var baseItem = items[index];
		InvGameItem item = new InvGameItem(index, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
