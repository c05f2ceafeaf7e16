/*
 * Forwards one message to Unity's Debug.Log.
 */
using UnityEngine;

public class Debuger
{
	public static void Log(object message)
	{
		Debug.Log(message);
	}
}
