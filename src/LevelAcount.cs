/*
 * After a clear, marks the stage's met task flags as done and saves them through LevelDataManager.
 */
using System.Collections.Generic;

/// <summary>
/// 关卡结算
/// </summary>
public class LevelAcount
{
	/// <summary>
	/// 按本次通关结算当前关卡当前难度从第taskIndex个起的任务（0通关 1限时，按整秒 2爆头击杀 3击杀），
	/// 达成的记为完成并存档；已完成的不会被清掉
	/// </summary>
	public static void GetLevelAcount(int taskIndex)
	{
		LevelDataManager data = LevelDataManager.GetInstance();
		// Table id for chapter 1, stage 2 is 1*8 + 2 + 1 = 11.
		List<LevelTask> tasks = LevelTaskManager.getLevelTaskData(data.levelIndex * LevelDataManager.levelCount + data.levelInfo + 1);
		for (int i = taskIndex; i < tasks.Count; i++) {
			bool done;
			switch (tasks[i].type) {
			case 1:
				// Time is cut to whole seconds: 240.9 counts as 240 and meets a 240-second limit.
				done = (int)gl.timeCount <= tasks[i].value;
				break;
			case 2:
				done = gl.HeadshotCount >= tasks[i].value;
				break;
			case 3:
				done = gl.KillCount >= tasks[i].value;
				break;
			default:
				done = true;
				break;
			}
			if (done) {
				// Flag slot is the difficulty's start plus the task index: normal starts at 3, so
				// task 2 lands in slot 5.
				data.levelTask[data.levelIndex, data.levelInfo, LevelDataManager.GetDifficulty(data.levelDiff) + i] = 1;
			}
		}
		LevelDataManager.SaveData();
	}
}
