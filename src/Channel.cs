/// <summary>
/// 渠道信息
/// </summary>
public class Channel
{
	public static int appid = 1002;
}
