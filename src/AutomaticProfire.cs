/*
 * Reloads after a delay. startrepick raises gl.IsReloading and gl.HasPendingRepick, waits
 * gl.ReloadSpeed seconds of scaled time, then clears IsReloading and calls repick on the same
 * object's BasicPlayerGun.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 换弹：等gl.ReloadSpeed秒后让枪装弹
/// </summary>
public class AutomaticProfire : MonoBehaviour
{
	public void startrepick()
	{
		gl.IsReloading = true;
		gl.HasPendingRepick = true;
		StartCoroutine(Reload());
	}

	IEnumerator Reload()
	{
		yield return new WaitForSeconds(gl.ReloadSpeed);
		gl.IsReloading = false;
		GetComponent<BasicPlayerGun>().repick();
	}
}
