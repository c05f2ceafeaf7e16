/*
 * Tracks owned weapon ids and which id sits in each load slot, in one lazily created instance.
 */
using System.Collections.Generic;

/// <summary>
/// 玩家拥有的武器和每个位置装备的武器
/// </summary>
public class PlayerWeaponDataManager
{
	private static PlayerWeaponDataManager instance;
	public List<int> ownWeapons = new List<int>();
	public Dictionary<WeaponData.LoadPos, int> loadWeapons = new Dictionary<WeaponData.LoadPos, int>();

	public static PlayerWeaponDataManager GetInstance()
	{
		if (instance == null) {
			instance = new PlayerWeaponDataManager();
		}
		return instance;
	}

	//买下武器并装备到pos
	public void BuyAndLoadWeapon(int id, WeaponData.LoadPos pos)
	{
		// Buying an owned weapon adds no duplicate. The slot's previous weapon stays owned.
		if (!ownWeapons.Contains(id)) {
			ownWeapons.Add(id);
		}
		loadWeapons[pos] = id;
	}
}
