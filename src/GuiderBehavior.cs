/*
 * Handles a click on a guide copy or tip. It records the step, unblocks the target if it was
 * blocked, destroys the guide object and passes the click on to the target.
 */
using UnityEngine;

/// <summary>
/// 引导物体（复制品或提示）：被点时完成这一步，去掉引导，再执行目标的点击
/// </summary>
public class GuiderBehavior : MonoBehaviour
{
	//下一个复制品相对目标的偏移
	public static Vector3 offset = Vector3.zero;

	public int step;
	public GameObject target;
	public UIEventListener.VoidDelegate onClick;
	public bool blockTarget;
	public GameObject guide;

	void OnClick()
	{
		// Saved first, so StepCheck already rejects this step for anything the click triggers.
		GuiderManager.FinishStep(step);
		if (blockTarget) {
			UI_Tools.enableUI(target, true);
		}
		Destroy(guide);
		if (onClick != null) {
			onClick(target);
		} else {
			target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		}
	}
}
