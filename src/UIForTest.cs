using UnityEngine;

/// <summary>
/// Shows the result of MinGanZi.GetMinGan for the input text again on every frame.
/// </summary>
public class UIForTest : MonoBehaviour {
	
	public UILabel ll;
	public UIInput aa;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		ll.text = MinGanZi.GetMinGan(aa.text);
	}
}
