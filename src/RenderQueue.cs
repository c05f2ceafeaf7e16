using UnityEngine;

/// <summary>
/// Forces the shared material's render queue, which changes it for every renderer that shares that
/// material.
/// </summary>
public class RenderQueue : MonoBehaviour {
	
	public int renderQueue = 3100;
	public bool runOnlyOnce;
	
	
	// Use this for initialization
	void Start () {
		// Applies the queue in Start too, so it is set before the first frame even if the
		// component is disabled afterwards.
		Update();
	}
	
	// Update is called once per frame
	void Update () {
		if (renderer != null && renderer.sharedMaterial != null) {
			renderer.sharedMaterial.renderQueue = renderQueue;
		}
		
		// With runOnlyOnce the value is written once in play mode; outside play mode it is still
		// written every update.
		if (runOnlyOnce && Application.isPlaying) {
			enabled = false;
		}
	}
	
}
