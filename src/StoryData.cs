/// <summary>
/// 剧情进度
/// </summary>
public class StoryData
{
	public static int StoryIndex = 0;
}
