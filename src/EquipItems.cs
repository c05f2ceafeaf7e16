/*
 * At startup, looks up each configured item ID in the item database, builds a game item with
 * random quality and level, equips it onto this object's InvEquipment, then removes itself.
 */
using UnityEngine;

/// <summary>
/// Helper script that equips the specified items to the attached game object.
/// </summary>

public class EquipItems : MonoBehaviour
{
    public int[] itemIDs;

    void Start()
    {
        if (itemIDs != null && itemIDs.Length > 0)
        {
            InvEquipment e = GetComponent<InvEquipment>();
            if (e == null) e = gameObject.AddComponent<InvEquipment>();
            int qualityCount = 12;

            for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
            {
                int id = itemIDs[i];
                InvBaseItem bi = InvDatabase.FindByID(id);

                if (bi != null)
                {
                    InvGameItem item = new InvGameItem(id, bi);
                    // Integer Random.Range excludes its upper bound, so quality is one of 0 to 11.
                    item.quality = (InvGameItem.Quality)(Random.Range(0, qualityCount));
                    item.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
                    e.Equip(item);
                }
                else Debug.LogWarning("Can't resolve the item ID of " + id);
            }
        }
        // Runs even when itemIDs is empty, so the script never stays on the object past Start.
        Destroy(this);
    }
}
