using UnityEngine;

public class UI_Tools {

    /// <summary>
    /// Blocks or restores NGUI input by toggling every BoxCollider under go, including inactive
    /// children.
    /// </summary>
    public static void enableUI(GameObject go, bool isshow = true)
    {
        if (go == null)
            return;
        BoxCollider[] bc = go.GetComponentsInChildren<BoxCollider>(true);
        for (int i = 0; i < bc.Length; i++)
        {
            bc[i].enabled = isshow;
        }
    }

    /// <summary>
    /// Shows a panel and plays its TweenScale forward.
    /// </summary>
    public static void OpenPanel(GameObject panel)
    {
        panel.SetActive(true);
        TweenScale tween = panel.GetComponent<TweenScale>();
        tween.onFinished.Clear();
        tween.PlayForward();
    }

    /// <summary>
    /// Plays the panel's TweenScale in reverse, then hides it and runs callBack.
    /// </summary>
    public static void ClosePanel(GameObject panel, EventDelegate.Callback callBack)
    {
        TweenScale tween = panel.GetComponent<TweenScale>();
        tween.onFinished.Clear();
        tween.PlayReverse();
        tween.onFinished.Add(new EventDelegate(() => {
            panel.SetActive(false);
            if (callBack != null)
                callBack();
        }));
    }
}
