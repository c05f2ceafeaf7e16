/*
 * Moves the camera around the local position saved in Awake: a random jolt per shot, a smooth sway
 * while aiming, and a reset. Every offset is measured from that saved position, so shakes never
 * accumulate.
 */
using UnityEngine;

/// <summary>
/// 相机震动：射击时随机偏移，瞄准时晃动，ResetPos回到原位
/// </summary>
public class Shake : MonoBehaviour
{
	public float OnceshakeRange = 0.1f;
	public float NoiseRange = 0.02f;
	private Vector3 originPos;
	private float noiseTime;

	void Awake()
	{
		originPos = transform.localPosition;
	}

	public void cameraShake()
	{
		// Both x and y fall within ±OnceshakeRange; z stays at its saved value.
		transform.localPosition = originPos + new Vector3(Random.Range(-OnceshakeRange, OnceshakeRange), Random.Range(-OnceshakeRange, OnceshakeRange), 0);
	}

	public void Noise()
	{
		// Time advances only while Noise is called. reboot sets it back to 0, so the sway restarts
		// from the origin.
		noiseTime += Time.deltaTime;
		transform.localPosition = originPos + new Vector3(Mathf.Sin(noiseTime * 1.3f), Mathf.Sin(noiseTime * 2.1f), 0) * NoiseRange;
	}

	//晃动重新开始
	public void reboot()
	{
		noiseTime = 0;
	}

	public void ResetPos()
	{
		transform.localPosition = originPos;
	}
}
