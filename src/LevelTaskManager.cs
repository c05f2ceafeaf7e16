/*
 * Builds the stage task lists from a fixed table on first use and formats their descriptions. Each
 * row gives a stage id and three (type, value) pairs, which become three LevelTask objects stored
 * under that id.
 */
using System.Collections.Generic;

/// <summary>
/// 关卡任务表，关卡id = 章节*8 + 关卡 + 1，每关3个任务
/// </summary>
public class LevelTaskManager
{
	//关卡id，再3组（类型，数值）
	private static int[,] table = {
		{1, 0, 0, 1, 300, 2, 1}, {2, 0, 0, 1, 280, 2, 2}, {3, 0, 0, 1, 260, 3, 8}, {4, 0, 0, 1, 240, 2, 3},
		{5, 0, 0, 1, 240, 3, 10}, {6, 0, 0, 1, 220, 2, 4}, {7, 0, 0, 1, 200, 3, 12}, {8, 0, 0, 1, 180, 2, 5},
		{9, 0, 0, 1, 300, 3, 10}, {10, 0, 0, 1, 280, 2, 3}, {11, 0, 0, 1, 260, 3, 12}, {12, 0, 0, 1, 240, 2, 4},
		{13, 0, 0, 1, 220, 3, 14}, {14, 0, 0, 1, 200, 2, 5}, {15, 0, 0, 1, 180, 3, 16}, {16, 0, 0, 1, 160, 2, 6}
	};
	private static string[] des = {"完成关卡", "在{0}秒内完成关卡", "爆头击杀{0}个敌人", "击杀{0}个敌人"};
	private static Dictionary<int, List<LevelTask>> tasks;

	public static void LoadInfo()
	{
		// Built once; later calls reuse the same dictionary.
		if (tasks != null) {
			return;
		}
		tasks = new Dictionary<int, List<LevelTask>>();
		for (int i = 0; i < table.GetLength(0); i++) {
			List<LevelTask> list = new List<LevelTask>();
			for (int j = 0; j < 3; j++) {
				LevelTask task = new LevelTask();
				task.levelId = table[i, 0];
				// Stage 3 gets task ids 30, 31 and 32.
				task.id = task.levelId * 10 + j;
				task.type = table[i, 1 + j * 2];
				task.value = table[i, 2 + j * 2];
				list.Add(task);
			}
			tasks[table[i, 0]] = list;
		}
	}

	public static List<LevelTask> getLevelTaskData(int levelId)
	{
		LoadInfo();
		// Ids outside 1 to 16 are not in the dictionary, and the indexer throws
		// KeyNotFoundException.
		return tasks[levelId];
	}

	public static string getTaskDes(LevelTask task)
	{
		// Type 1 with value 300 gives 在300秒内完成关卡. Type 0's text has no placeholder, so its value
		// is not shown.
		return string.Format(des[task.type], task.value);
	}
}
