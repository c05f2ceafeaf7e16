/// <summary>
/// 关卡任务：type 0通关 1限时通关（value秒） 2爆头（value个） 3击杀（value个）
/// </summary>
public class LevelTask
{
	public int id;
	public int levelId;
	public int type;
	public int value;
}
