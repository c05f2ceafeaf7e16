// Replacement of the PoolManager package (it can't be had here): a pool is a GameObject with a
// SpawnPool, named after the object; its children are the prefabs it spawns copies of.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}

	public class SpawnPool : MonoBehaviour
	{
		void Awake() { PoolManager.Pools[name] = this; }
		void OnDestroy() { PoolManager.Pools.Remove(name); }

		/// <summary>An active copy of the prefab of that name, or null when the pool lacks it.</summary>
		public Transform Spawn(string prefabName)
		{
			Transform prefab = transform.Find(prefabName);
			if (prefab == null) return null;
			Transform copy = ((GameObject)Instantiate(prefab.gameObject)).transform;
			copy.gameObject.SetActive(true);
			return copy;
		}
	}
}
