using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps a list of models; getModel returns the first one of a type, or null when none matches.
/// </summary>
public class UITest<T> where T : PlayerData
{
		private  List<T> everList;

		public UITest ()
		{
				everList = new List<T> ();
		}

		public void addModel (T data)
		{
				everList.Add (data);
		}
	
		public T getModel (int type)
		{
				foreach (T data in everList) {
						if (data._type  == type) {
								return data;
						}
				}
				return null;
		}
}
public class UITestChild : MonoBehaviour
{
		public int index;

		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
		}
}
