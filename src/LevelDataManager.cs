/*
 * Holds the chosen chapter, stage and difficulty plus per-stage story and task flags, in one
 * lazily created instance. The constructor loads both flag arrays from comma-separated PlayerPrefs
 * strings and falls back to defaults when a key is absent. SaveData writes them back in the same
 * format.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// 关卡数据：当前章节/关卡/难度，剧情是否看过，每关每个难度3个任务的完成标记
/// </summary>
public class LevelDataManager
{
	public enum levelDifficulty
	{
		easy,
		normal,
		hard
	}

	public const int chapterCount = 2;
	public const int levelCount = 8;

	public static string[,] levelName = {
		{"沙漠小镇", "废弃工厂", "雾港码头", "山间哨所", "地下基地", "雪原营地", "城市广场", "总部大楼"},
		{"丛林村落", "河谷大桥", "边境检查站", "炼油厂", "机场跑道", "海上钻井", "古堡", "最终决战"}
	};

	private static LevelDataManager instance;

	public int levelIndex = 0;
	public int levelInfo = 0;
	public levelDifficulty levelDiff = levelDifficulty.easy;
	//1：剧情还没看过 2：已看过
	public int[] storyIsFirst;
	/// <summary>
	/// 2 chapters × 8 stages × 9 flags gives 144 ints, and each difficulty owns three consecutive
	/// flags.
	/// </summary>
	public int[,,] levelTask = new int[chapterCount, levelCount, 9];

	private LevelDataManager()
	{
		storyIsFirst = Load("storyIsFirst", 1, levelCount);
		int[] flags = Load("levelTask", 0, levelTask.Length);
		// Copies flags into the 3D array in row-major order, the same order Cast<int> uses when
		// saving, so a save and load keeps every flag in its place.
		System.Buffer.BlockCopy(flags, 0, levelTask, 0, flags.Length * sizeof(int));
	}

	public static LevelDataManager GetInstance()
	{
		if (instance == null) {
			instance = new LevelDataManager();
		}
		return instance;
	}

	//某个难度的3个任务标记在levelTask里的起始位置
	public static int GetDifficulty(levelDifficulty diff)
	{
		return (int)diff * 3;
	}

	public static void SaveData()
	{
		LevelDataManager data = GetInstance();
		PlayerPrefs.SetString("storyIsFirst", string.Join(",", data.storyIsFirst));
		PlayerPrefs.SetString("levelTask", string.Join(",", data.levelTask.Cast<int>()));
	}

	private static int[] Load(string key, int value, int count)
	{
		string saved = PlayerPrefs.GetString(key, "");
		if (saved == "") {
			return Enumerable.Repeat(value, count).ToArray();
		}
		// Every comma-separated piece must parse as an int.
		return saved.Split(',').Select(int.Parse).ToArray();
	}
}
