// Replacement of NGUI's event system (NGUI can't be had here): clicks reach buttons as NGUI sends them.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	static List<UICamera> list = new List<UICamera>();
	public static bool touchEnabled = true;
	public static bool disableController;

	/// <summary>The camera of the first enabled UICamera.</summary>
	public static Camera mainCamera { get { return list.Count > 0 ? list[0].camera : null; } }

	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }

	/// <summary>
	/// Host side: a touch on go. It arrives, as the OnClick message, only while touch is enabled
	/// and only at an active object whose collider is enabled.
	/// </summary>
	public static bool Click(GameObject go)
	{
		Collider c = go.GetComponent<Collider>();
		if (!touchEnabled || !go.activeInHierarchy || c == null || !c.enabled) return false;
		go.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		return true;
	}
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}
}
