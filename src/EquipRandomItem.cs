using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Script used for randomly generating items for the NGUI/Examples/Simple Inventory example.
/// </summary>

public class EquipRandomItem : MonoBehaviour
{
    public InvEquipment equipment;

    void OnClick()
    {
        if (equipment == null) return;

        // Only the first database is drawn from.
        List<InvBaseItem> items = InvDatabase.list[0].items;
        if (items.Count == 0) return;

        int qualityCount = 12;

        // Generate a new inventory item
        int index = Random.Range(0, items.Count);
        InvBaseItem bi = items[index];
        // The list index is passed as the item ID, so it matches the item only where IDs equal
        // positions in the first database.
        InvGameItem item = new InvGameItem(index, bi);

        // Give it a random quality
        item.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
        item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
        equipment.Equip(item);
    }
}
