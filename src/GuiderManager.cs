/*
 * Drives step-by-step guidance saved in PlayerPrefs. A guide shows only when its step is exactly
 * one past the last finished step. It either puts clickable tips over named scene objects or
 * places a copy of a target over it. GuiderBehavior on the guide finishes the step and forwards
 * the click. FinishStep stores whatever value it is given, so a lower step moves progress back.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 新手引导：curStep是最后完成的一步，每次写入都存到PlayerPrefs；第lastStep步完成后引导结束
/// </summary>
public class GuiderManager
{
	public const int lastStep = 59;
	private const string stepKey = "GuiderStep";

	/// <summary>
	/// Read once, when the class is first used. LoadGuider reads it again when the stored value may
	/// have changed.
	/// </summary>
	private static int _curStep = PlayerPrefs.GetInt(stepKey, 0);
	public static int curStep {
		get{
			return _curStep;
		}
		set{
			_curStep = value;
			PlayerPrefs.SetInt(stepKey, _curStep);
		}
	}
	public static bool isErery20S = false;
	public static int alarmObstacle = 0;

	public static void LoadGuider()
	{
		_curStep = PlayerPrefs.GetInt(stepKey, 0);
	}

	//完成一步并存档
	public static void FinishStep(int step)
	{
		curStep = step;
	}

	public static bool IsFinishGuide()
	{
		return curStep >= lastStep;
	}

	/// <summary>
	/// step是下一步时为true
	/// </summary>
	public static bool StepCheck(int step, int a, int b)
	{
		// With curStep 4, only step 5 passes. Once curStep reaches 59, every step fails.
		return !IsFinishGuide() && curStep + 1 == step;
	}

	/// <summary>
	/// 在场景里的指定物体上加提示（名字和偏移一一对应），点任意提示完成这一步
	/// </summary>
	public static void CheckGuid(int step, List<string> names, List<Vector3> offsets, UIEventListener.VoidDelegate callBack)
	{
		if (!StepCheck(step, 1, 1)) {
			return;
		}
		// Created even when no name is found. All tips share it as their guide, so clicking any
		// one tip removes every tip.
		GameObject tips = new GameObject("GuiderTips");
		for (int i = 0; i < names.Count; i++) {
			GameObject target = GameObject.Find(names[i]);
			if (target == null) {
				continue;
			}
			GameObject tip = new GameObject(names[i]);
			tip.transform.parent = tips.transform;
			// offsets is indexed alongside names and needs at least as many entries.
			tip.transform.position = target.transform.position + offsets[i];
			tip.AddComponent<BoxCollider>();
			Init(tip.AddComponent<GuiderBehavior>(), step, target, callBack, false, tips, true);
		}
	}

	/// <summary>
	/// 复制目标放在它上面（偏移GuiderBehavior.offset），点复制品完成这一步并执行onClick；
	/// onClick为空时执行目标自己的点击。blockTarget时引导期间目标不能点
	/// </summary>
	public static GameObject CheckGuidClone(int step, GameObject target, bool guideLayer, UIEventListener.VoidDelegate onClick, bool blockTarget = true)
	{
		if (!StepCheck(step, 1, 1)) {
			return null;
		}
		GameObject clone = (GameObject)Object.Instantiate(target);
		clone.transform.parent = target.transform.parent;
		clone.transform.position = target.transform.position + GuiderBehavior.offset;
		// The copy is its own guide, so clicking it destroys only the copy.
		Init(clone.AddComponent<GuiderBehavior>(), step, target, onClick, blockTarget, clone, guideLayer);
		if (blockTarget) {
			UI_Tools.enableUI(target, false);
		}
		return clone;
	}

	private static void Init(GuiderBehavior guider, int step, GameObject target, UIEventListener.VoidDelegate onClick, bool blockTarget, GameObject guide, bool guideLayer)
	{
		guider.step = step;
		guider.target = target;
		guider.onClick = onClick;
		guider.blockTarget = blockTarget;
		guider.guide = guide;
		if (guideLayer) {
			// Passing true includes inactive children, so the whole guide moves to the Guider
			// layer.
			foreach (Transform t in guide.GetComponentsInChildren<Transform>(true)) {
				t.gameObject.layer = LayerMask.NameToLayer("Guider");
			}
		}
	}
}
