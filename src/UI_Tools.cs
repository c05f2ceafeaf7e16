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
        BoxCollider[] bc = go.GetComponentsInChildren<BoxCollider>();
        for (int i = 0; i < bc.Length; i++)
        {
            bc[i].enabled = isshow;
        }
    }
}
