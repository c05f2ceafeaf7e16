using UnityEngine;

public class Billborad : MonoBehaviour {
	
	public Camera cameraToLookAt;                   // Declare Camera to know where to look
	private Quaternion originalRotation;            // Declare Quaternion to store original eulerAngles from GameObject
	public float slerpValue = 20f;                  // Declare slerp value to easily control speed of slerp
	public float maxdistance = 20f;
	private float distance;
	
	void Start() {
		cameraToLookAt = Camera.main;   // This gets Camera component from Main Camera
		originalRotation = transform.rotation;      // Store GameObject's eulerAngles
	}
	
	void Update() {
		Vector3 nCamDirection = cameraToLookAt.transform.position - transform.position;	// Make vector pointing to camera + GameObject's offset to go toward direction camera is looking from
		// Only the vertical offset is kept, so the target below sits at the object's own height
		// and the object turns around the vertical axis only.
		nCamDirection.x = nCamDirection.z = 0f;											// Lock Z and X euler angles from changing this way, otherwise gameObjects Y position will change
		
		transform.LookAt(cameraToLookAt.transform.position - nCamDirection);
		distance = Vector3.Distance(cameraToLookAt.gameObject.transform.position, transform.position);
		// From 10 units away it eases back toward the rotation stored in Start; maxdistance does
		// not affect this check.
		if(distance >= 10f)
		{
			Debuger.Log("子弹飞过指定距离");
			transform.rotation = Quaternion.Slerp(transform.rotation, originalRotation, Time.deltaTime * slerpValue);
		}

	}
	
}
