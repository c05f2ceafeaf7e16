/*
 * Keeps prop counts by id in one lazily created instance.
 */
using System.Collections.Generic;

/// <summary>
/// 玩家的道具背包：道具id -> 数量
/// </summary>
public class PropManager
{
	private static PropManager instance;
	private Dictionary<int, int> props = new Dictionary<int, int>();

	public static PropManager GetInstance()
	{
		if (instance == null) {
			instance = new PropManager();
		}
		return instance;
	}

	public void AddProp(int id, int num)
	{
		// Missing ids start at 0, so adding 5 then -2 leaves 3. A negative num subtracts and can
		// take the count below 0.
		props[id] = GetPropNum(id) + num;
	}

	public int GetPropNum(int id)
	{
		int num;
		return props.TryGetValue(id, out num) ? num : 0;
	}
}
