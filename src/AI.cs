/*
 * Moves the object through up to 20 points in the order AddPoint recorded them, easing toward each
 * while gl.IsAiMoving is set and moving on once within 0.5 units; a 21st AddPoint throws
 * IndexOutOfRangeException.
 */
using UnityEngine;
public class AI : MonoBehaviour {
	private int pointCount;
	private int run_index=0;
	private Vector3[] points = new Vector3[20];
	public void AddPoint(Vector3 pos){
		points[pointCount].x = pos.x;
		points[pointCount].y = pos.y;
		
		points[pointCount].z = pos.z;
		Debuger.Log ("add pint"+points[pointCount]+"index="+pointCount);
		pointCount++;
		}
	void Update(){
		if (run_index > pointCount-1) {
			return;		
		}
		if (gl.IsAiMoving) {
						transform.position = Vector3.Lerp(transform.position,points[run_index],Time.deltaTime*2.0f);
			if(Vector3.Distance(transform.position,points[run_index]) < 0.5)
			{
				run_index++;
				}else{
					Debuger.Log("targetPoint"+points[run_index]+"runedIndex"+run_index);
				}
						}
		
	}
}
