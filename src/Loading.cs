/*
 * Loads a scene by name through Application.LoadLevel, using one lazily created instance.
 */
using UnityEngine;

/// <summary>
/// 切换场景
/// </summary>
public class Loading
{
	private static Loading instance;

	public static Loading GetInstance()
	{
		if (instance == null) {
			instance = new Loading();
		}
		return instance;
	}

	public void loadSceneToMain(string scene)
	{
		Application.LoadLevel(scene);
	}
}
