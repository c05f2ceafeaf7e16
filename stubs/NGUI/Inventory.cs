// Replacement of NGUI's simple inventory example (NGUI can't be had here): item databases and
// the equipment that EquipItems and EquipRandomItem fill.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public int id16;
	public string name;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}

public class InvGameItem
{
	public enum Quality { Junk, Poor, Worn, Common, Fine, Good, Great, Superior, Rare, Epic, Mythic, Legendary }
	public Quality quality = Quality.Common;
	public int itemLevel = 1;
	public int baseItemID;
	public InvBaseItem baseItem;

	public InvGameItem(int id, InvBaseItem bi)
	{
		baseItemID = id;
		baseItem = bi;
	}
}

public class InvDatabase : MonoBehaviour
{
	/// <summary>Every enabled database.</summary>
	public static List<InvDatabase> list = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }

	/// <summary>
	/// This stub matches the whole id against id16 across every enabled database, while NGUI splits
	/// it, taking the database id from the upper 16 bits.
	/// </summary>
	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
			foreach (InvBaseItem item in db.items)
				if (item.id16 == id) return item;
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	public List<InvGameItem> equippedItems = new List<InvGameItem>();
	public void Equip(InvGameItem item) { equippedItems.Add(item); }
}
