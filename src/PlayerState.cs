/// <summary>
/// 主角等级和当前经验
/// </summary>
public class PlayerState
{
	public static int heroLevel = 1;
	public static float heroExp = 0f;
}
