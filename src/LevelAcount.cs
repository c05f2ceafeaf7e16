/// <summary>
/// 关卡结算
/// </summary>
public class LevelAcount
{
	/// <summary>
	/// 把当前关卡当前难度的第taskIndex个任务记为完成并存档
	/// </summary>
	public static void GetLevelAcount(int taskIndex)
	{
		LevelDataManager data = LevelDataManager.GetInstance();
		data.levelTask[data.levelIndex, data.levelInfo, LevelDataManager.GetDifficulty(data.levelDiff) + taskIndex] = 1;
		LevelDataManager.SaveData();
	}
}
