// Replacement of the effect toolkit's manager (the toolkit can't be had here).
using UnityEngine;

public class NsEffectManager
{
	/// <summary>Sets the speed of every particle system under go and tells each effect script.</summary>
	public static void AdjustSpeedRuntime(GameObject target, float fSpeedRate)
	{
		foreach (ParticleSystem ps in target.GetComponentsInChildren<ParticleSystem>(true))
			ps.playbackSpeed = fSpeedRate;
		foreach (NcEffectBehaviour nc in target.GetComponentsInChildren<NcEffectBehaviour>(true))
			nc.OnUpdateEffectSpeed(fSpeedRate, nc.gameObject == target);
	}

	/// <summary>Sets go and all its children active or not and tells each effect script.</summary>
	public static void SetActiveRecursively(GameObject target, bool bActive)
	{
		foreach (Transform t in target.GetComponentsInChildren<Transform>(true))
			t.gameObject.SetActive(bActive);
		foreach (NcEffectBehaviour nc in target.GetComponentsInChildren<NcEffectBehaviour>(true))
			nc.OnSetActiveRecursively(bActive);
	}
}
