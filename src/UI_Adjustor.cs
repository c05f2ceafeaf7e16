using UnityEngine;

public class UI_Adjustor : MonoBehaviour 
{
	// Use this for initialization

	void Start () 
	{
		// Fixes the camera aspect ratio at 5:3 whatever the screen's shape.
		this.transform.camera.aspect=1.6666666f;
	}
}
