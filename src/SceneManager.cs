/*
 * Lazily creates one shared SceneManager on the first GetInstance call; it only stores one string
 * for callers.
 */
using UnityEngine;

public class SceneManager {
	private static SceneManager instance;
	
	public static SceneManager GetInstance()
	{
		if (instance == null) {
			instance = new SceneManager();
		}
		
		return instance;
	}
	
	private string canshuZhanshi;
	public string _canshuZhanshi
	{
		set{canshuZhanshi = value;}
		get{
			return canshuZhanshi;
		}
	}
	
	
}
