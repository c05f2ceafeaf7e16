/*
 * Saves and loads one object per XML file with DataContractSerializer, under
 * Application.persistentDataPath.
 */
using System.IO;
using System.Runtime.Serialization;
using UnityEngine;

/// <summary>
/// 本地存档：每个类型（或key）一个文件，放在persistentDataPath下
/// </summary>
public class LocalDataManager
{
	private static string GetPath<T>(string key)
	{
		// A null key falls back to the type name, so readData<TaskRecord>(null) reads
		// TaskRecord.xml.
		return Path.Combine(Application.persistentDataPath, (key ?? typeof(T).Name) + ".xml");
	}

	public static T readData<T>(string key) where T : class
	{
		string path = GetPath<T>(key);
		// With no file yet this returns null, so callers must handle a first run.
		if (!File.Exists(path)) {
			return null;
		}
		using (FileStream fs = File.OpenRead(path)) {
			return (T)new DataContractSerializer(typeof(T)).ReadObject(fs);
		}
	}

	public static void saveData<T>(T data, string key)
	{
		using (FileStream fs = File.Create(GetPath<T>(key))) {
			// File.Create overwrites any earlier file at that path.
			new DataContractSerializer(typeof(T)).WriteObject(fs, data);
		}
	}
}
