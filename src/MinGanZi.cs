/// <summary>
/// 敏感词过滤：把词表里的每个词换成同样长度的*
/// </summary>
public class MinGanZi
{
	private static string[] words = {"赌博", "毒品", "色情", "诈骗", "暴恐", "代开发票"};

	/// <summary>
	/// Replaces words one after another, so 代开发票 becomes four asterisks. Null text throws at
	/// Replace.
	/// </summary>
	public static string GetMinGan(string text)
	{
		foreach (string word in words) {
			text = text.Replace(word, new string('*', word.Length));
		}
		return text;
	}
}
